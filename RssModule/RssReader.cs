/*
 * Loads an RSS 2.0 document from RssAddress and turns every item under channel into an RssInfo,
 * keeping document order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;

namespace RenneDor.Dornevik.RssModule
{
    /// <summary>
    /// 读取 RSS 2.0
    /// </summary>
    public class RssReader
    {
        /// <summary>
        /// RSS 地址：URL 或文件路径
        /// </summary>
        public string RssAddress { get; set; }

        /// <summary>
        /// 读取 RssAddress 中 channel 下的每个 item，按文件中的顺序；没有 pubDate 的项为 DateTime.MinValue
        /// </summary>
        /// <returns>各项</returns>
        public List<RssInfo> GetRssInfo()
        {
            XDocument document = XDocument.Load(RssAddress);
            var list = new List<RssInfo>();
            // Each field is read with an explicit string cast, so a missing title, link or
            // description becomes null instead of throwing.
            foreach (XElement item in document.Root.Element("channel").Elements("item"))
            {
                // pubDate is read first so that a missing or empty value maps to
                // DateTime.MinValue; any other value is parsed with the invariant culture, and
                // Parse converts a GMT time to local time.
                string pubDate = (string)item.Element("pubDate");
                list.Add(new RssInfo
                {
                    Title = (string)item.Element("title"),
                    Link = (string)item.Element("link"),
                    Description = (string)item.Element("description"),
                    PubDate = string.IsNullOrEmpty(pubDate)
                        ? DateTime.MinValue
                        : DateTime.Parse(pubDate, CultureInfo.InvariantCulture)
                });
            }
            return list;
        }
    }
}
