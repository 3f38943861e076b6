/*
 * Converts an Approve entity into a MessageContract: it copies the fields one to one, fixes
 * MessageCategory to System, and takes the sender name from the sender's game roles.
 */
using System.Linq;
using RenneDor.Dornevik.BusinessObjects;
using RenneDor.Dornevik.Core.Validations;
using RenneDor.Dornevik.DataEntities;
using RenneDor.Dornevik.DataProvider.Enumeration;

namespace RenneDor.Dornevik.BusinessServices.Extensions
{
    public static class MessageContractExtension
    {
        public static MessageContract ToMessageContract(this Approve message)
        {
            // The null check on the input runs before any field is read.
            ValidationUtility.IsNullValidate(message);
            var contract = new MessageContract
            {
                Content = message.Content,
                ID = message.ID,
                IsDeleted = message.IsDeleted,
                SentDate = message.SentDate,
                Type = message.Type,
                IsNew = message.IsNew,
                FromUserID = message.FromUserID,
                ToUserID = message.ToUserID,
                MessageCategory = (int)MessageCategory.System,
                Operate = message.Operate
            };
            // FormUserName is set from the sender's first game role only when the sender has at
            // least one. Otherwise it keeps its default value.
            if (message.FromUser.GameRole.Count() != 0)
                contract.FormUserName = message.FromUser.GameRole.First().RoleName;
            return contract;
        }
    }
}
