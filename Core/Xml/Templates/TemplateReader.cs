/*
 * Reads one named template from an XML file. Each call loads the whole file, finds the first
 * template element under the root whose name attribute equals the requested name, and returns its
 * text with surrounding whitespace trimmed.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace RenneDor.Dornevik.Core.Xml.Templates
{
    /// <summary>
    /// 读取模板文件：&lt;templates&gt;&lt;template name="X"&gt;&lt;![CDATA[...]]&gt;&lt;/template&gt;&lt;/templates&gt;
    /// </summary>
    public static class TemplateReader
    {
        /// <summary>
        /// 取名为 name 的模板文本（去掉首尾空白）；文件中没有这个模板时抛出 ArgumentException
        /// </summary>
        /// <param name="file">模板文件路径</param>
        /// <param name="name">模板名</param>
        /// <returns>模板文本</returns>
        public static string GetTemplate(string file, string name)
        {
            XDocument document = XDocument.Load(file);
            // Only direct children of the root are searched, and the first match wins when names
            // repeat. An element without a name attribute casts to null, so a null name matches
            // it.
            XElement template = document.Root.Elements("template")
                .FirstOrDefault(e => (string)e.Attribute("name") == name);
            if (template == null)
            {
                throw new ArgumentException("template not found: " + name, "name");
            }
            return template.Value.Trim();
        }
    }
}
