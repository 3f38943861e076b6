/*
 * Fills a named template read from the templates file, replacing each ${Key} with the matching
 * parameter.
 */
using System.Text.RegularExpressions;
using RenneDor.Dornevik.Core.Common;
using RenneDor.Dornevik.Core.Xml.Templates;

namespace RenneDor.Dornevik.TemplateEngine
{
    /// <summary>
    /// 模板服务
    /// </summary>
    public class TemplateService
    {
        /// <summary>
        /// Group 1 captures the key, which must be word characters only, so ${a-b} does not match
        /// and stays in the text.
        /// </summary>
        private static readonly Regex KeyRegex = new Regex("\\$\\{(\\w+)\\}", RegexOptions.Compiled);

        /// <summary>
        /// 取 AppSettings.TemplatesFile 中名为 contract.Name 的模板，把每个 ${Key} 换成
        /// contract.Parameters[Key]；没有给出（或为 null）的参数换成空串
        /// </summary>
        /// <param name="contract">模板名及参数</param>
        /// <returns>生成的文本</returns>
        public string Generate(TemplateContract contract)
        {
            string template = TemplateReader.GetTemplate(AppSettings.TemplatesFile, contract.Name);
            return KeyRegex.Replace(template, match =>
            {
                string value;
                // Unknown keys and null values both become empty strings; for example '${x}!' with
                // no x gives '!'.
                return contract.Parameters.TryGetValue(match.Groups[1].Value, out value) && value != null
                    ? value
                    : string.Empty;
            });
        }
    }
}
