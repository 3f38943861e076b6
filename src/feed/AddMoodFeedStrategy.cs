/*
 * Feed strategy that turns the text of a newly posted mood into feed markup. It passes that text
 * as the "content" parameter to the "AddMoodFeedTemplate" template and returns what the template
 * service generates.
 */
using RenneDor.Dornevik.TemplateEngine;

namespace RenneDor.Dornevik.BusinessServices.feed
{
    public class AddMoodFeedStrategy : IFeedStrategy
    {

        private readonly TemplateService templateService;

        private readonly string content;

        /// <summary>
        /// 初始化AddMoodFeedStrategy内容
        /// </summary>
        /// <param name="content"></param>
        public AddMoodFeedStrategy(string content, TemplateService templateService)
        {
            this.content = content;
            this.templateService = templateService;
        }

        /// <summary>
        /// 得到刚发布的心情
        /// </summary>
        /// <returns></returns>
        public string GetFeedContent()
        {

            // A new contract is built on every call, so repeated calls render the same stored text
            // again.
            var contract = new TemplateContract("AddMoodFeedTemplate");

            contract.Parameters.Add("content", content);

            return templateService.Generate(contract);
        }
    }
}
