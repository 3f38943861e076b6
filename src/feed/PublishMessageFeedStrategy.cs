/*
 * Produces the feed text for a message-board post. It looks up the posting account, fills the
 * MessageBoardTemplate with the poster's ID and role name and the post's ID, type and a short
 * excerpt, then renders it through the template service. All inputs are fixed at construction, and
 * the parameterless constructor leaves them null or zero.
 */
using RenneDor.Dornevik.BusinessObjects;
using RenneDor.Dornevik.Core.EventMessages;
using RenneDor.Dornevik.Core.Xml.Templates;
using RenneDor.Dornevik.DataEntities;
using RenneDor.Dornevik.DataProvider.Enumeration;
using RenneDor.Dornevik.TemplateEngine;

namespace RenneDor.Dornevik.BusinessServices.feed
{
    public class PublishMessageFeedStrategy : IFeedStrategy
    {

        private readonly AccountService accountService;
        private readonly TemplateService templateService;
        private readonly int fromUserId;
        private readonly MessageBoard messageBoard;

        public PublishMessageFeedStrategy()
        {
        }

        public PublishMessageFeedStrategy(AccountService accountService, TemplateService templateService, int fromUserId, MessageBoard messageBoard)
        {
            
            this.accountService = accountService;
            this.templateService = templateService;
            this.fromUserId = fromUserId;
            this.messageBoard = messageBoard;
        }


        /// <summary>
        /// Depends on GetAccountByID finding fromUserId. If it returns null, reading account.ID
        /// throws before the template is rendered.
        /// </summary>
        public virtual string GetFeedContent()
        {
            var account = accountService.GetAccountByID(fromUserId);
            TemplateContract contract = new TemplateContract("MessageBoardTemplate");
            contract.Parameters.Add("FromUserID", account.ID.ToString());
            contract.Parameters.Add("FromUserName", account.RoleName);
            contract.Parameters.Add("MessageId", messageBoard.ID.ToString());
            contract.Parameters.Add("MessageBoardType", messageBoard.MsgBoardType.ToString());
            // The excerpt is at most the first 10 characters. For example, a 25-character post
            // gives characters 0 to 9, and a 4-character post is used whole.
            contract.Parameters.Add("MessageContent",
                                    messageBoard.Content.Substring(0,
                                                                   messageBoard.Content.Length > 10
                                                                       ? 10
                                                                       : messageBoard.Content.Length));
            return templateService.Generate(contract);
        }

    }
}
