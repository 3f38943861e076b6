/*
 * Exposes appSettings entries as typed static properties. Typed values go through GetBool, GetList
 * or int.Parse on every read. A malformed entry therefore throws when its property is read, not
 * when the program starts.
 */
using System;
using System.Configuration;
using System.IO;

namespace RenneDor.Dornevik.Core.Common
{
    /// <summary>
    /// 配置（appSettings），每次读取都取当前的值
    /// </summary>
    public static class AppSettings
    {
        /// <summary>
        /// 邮件服务器
        /// </summary>
        public static string EmailHost
        {
            // Returns null when the key is absent, as do the other plain string properties.
            get { return ConfigurationManager.AppSettings["EmailHost"]; }
        }

        /// <summary>
        /// 邮件服务器端口，未设置时为 SMTP 的 25
        /// </summary>
        public static int EmailPort
        {
            get
            {
                string value = ConfigurationManager.AppSettings["EmailPort"];
                // Missing or empty gives 25; any other text goes through int.Parse, so "587"
                // returns 587 and "abc" throws FormatException.
                return string.IsNullOrEmpty(value) ? 25 : int.Parse(value);
            }
        }

        /// <summary>
        /// 邮件账号
        /// </summary>
        public static string EmailUser
        {
            get { return ConfigurationManager.AppSettings["EmailUser"]; }
        }

        /// <summary>
        /// 邮件密码
        /// </summary>
        public static string EmailPassword
        {
            get { return ConfigurationManager.AppSettings["EmailPassword"]; }
        }

        /// <summary>
        /// 邮件服务器是否使用SSL
        /// </summary>
        public static bool EnableSSL
        {
            get { return GetBool("EnableSSL"); }
        }

        /// <summary>
        /// 发件地址
        /// </summary>
        public static string FromEmailAddress
        {
            get { return ConfigurationManager.AppSettings["FromEmailAddress"]; }
        }

        /// <summary>
        /// 是否发送系统消息
        /// </summary>
        public static bool SendLetter
        {
            get { return GetBool("SendLetter"); }
        }

        /// <summary>
        /// 网站地址（以 / 结尾），重置密码邮件中的链接以它开头
        /// </summary>
        public static string SiteUrl
        {
            get { return ConfigurationManager.AppSettings["SiteUrl"]; }
        }

        /// <summary>
        /// 数据库连接串
        /// </summary>
        public static string ConnectionString
        {
            get { return ConfigurationManager.AppSettings["ConnectionString"]; }
        }

        /// <summary>
        /// 模板文件的完整路径；相对路径以程序目录为准，未设置时为程序目录下的 Templates.xml
        /// </summary>
        public static string TemplatesFile
        {
            get
            {
                string value = ConfigurationManager.AppSettings["TemplatesFile"];
                if (string.IsNullOrEmpty(value))
                {
                    value = "Templates.xml";
                }
                // A rooted path is returned unchanged. A relative one, including the default, is
                // joined to AppDomain.CurrentDomain.BaseDirectory, e.g. "Templates.xml" becomes
                // that directory plus Templates.xml.
                return Path.IsPathRooted(value) ? value : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, value);
            }
        }

        /// <summary>
        /// 广告图片（以分号分隔）
        /// </summary>
        public static string[] AdImages
        {
            get { return GetList("AdImages"); }
        }

        /// <summary>
        /// 新用户的默认好友分组（以分号分隔）
        /// </summary>
        public static string[] DefaultFriendGroups
        {
            get { return GetList("DefaultFriendGroups"); }
        }

        /// <summary>
        /// Missing or empty gives false. Otherwise bool.Parse accepts true or false in any letter
        /// case, with surrounding spaces allowed, and throws FormatException on anything else, such
        /// as "1" or "yes".
        /// </summary>
        private static bool GetBool(string name)
        {
            string value = ConfigurationManager.AppSettings[name];
            return !string.IsNullOrEmpty(value) && bool.Parse(value);
        }

        /// <summary>
        /// A missing key becomes an empty string and so an empty array. Empty pieces are dropped
        /// but entries are not trimmed: "a;;b; " gives "a", "b" and " ".
        /// </summary>
        private static string[] GetList(string name)
        {
            string value = ConfigurationManager.AppSettings[name] ?? string.Empty;
            return value.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
