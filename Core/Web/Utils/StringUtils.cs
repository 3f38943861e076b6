/*
 * Strips HTML tags and pulls src addresses out of img, embed and video tags, using three
 * precompiled regular expressions held in static fields. Both URL methods run their pattern
 * through GetUrls, which returns an empty list rather than null for null or empty content.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace RenneDor.Dornevik.Core.Web.Utils
{
    /// <summary>
    /// HTML 文本处理
    /// </summary>
    public static class StringUtils
    {
        /// <summary>
        /// Removes everything from a &lt; up to the next &gt;, so &lt;b&gt;hi&lt;/b&gt; becomes hi.
        /// A &lt; with no later &gt; is left in place.
        /// </summary>
        private static readonly Regex TagRegex = new Regex("<[^>]*>", RegexOptions.Compiled);

        /// <summary>
        /// Group 1 is the src value, quoted or not, and it ends at a quote, whitespace or &gt;. For
        /// example, &lt;IMG alt=x src='a.png'&gt; yields a.png.
        /// </summary>
        private static readonly Regex ImgRegex = new Regex(
            "<img\\b[^>]*?\\bsrc\\s*=\\s*[\"']?([^\"'\\s>]+)",
            RegexOptions.IgnoreCase | RegexOptions.Compiled);

        private static readonly Regex VideoRegex = new Regex(
            "<(?:embed|video)\\b[^>]*?\\bsrc\\s*=\\s*[\"']?([^\"'\\s>]+)",
            RegexOptions.IgnoreCase | RegexOptions.Compiled);

        /// <summary>
        /// 去掉 HTML 标签，留下纯文本
        /// </summary>
        /// <param name="text">HTML 文本</param>
        /// <returns>纯文本</returns>
        public static string StringFormat(string text)
        {
            // Null and empty input come back unchanged instead of going through the regex.
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            return TagRegex.Replace(text, string.Empty);
        }

        /// <summary>
        /// 内容中 &lt;img&gt; 的 src 地址，按出现顺序
        /// </summary>
        public static List<string> GetImgUrl(string content)
        {
            return GetUrls(ImgRegex, content);
        }

        /// <summary>
        /// 内容中 &lt;embed&gt; / &lt;video&gt; 的 src 地址，按出现顺序
        /// </summary>
        public static List<string> GetVideoUrl(string content)
        {
            return GetUrls(VideoRegex, content);
        }

        /// <summary>
        /// Collects group 1 of each match in document order and keeps duplicates.
        /// </summary>
        private static List<string> GetUrls(Regex regex, string content)
        {
            var urls = new List<string>();
            if (string.IsNullOrEmpty(content))
            {
                return urls;
            }
            foreach (Match match in regex.Matches(content))
            {
                urls.Add(match.Groups[1].Value);
            }
            return urls;
        }
    }
}
