/*
 * Builds a SharedContract from a Shared entity and marks whether the share belongs to the user in
 * the current context. Type is converted from its stored number to SharedType.
 */
using System;
using RenneDor.Dornevik.BusinessObjects;
using RenneDor.Dornevik.BusinessObjects.Enumeration;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.BusinessServices.Extensions
{
    public static class SharedContractExtension
    {
        public static SharedContract ToSharedContract(this Shared share)
        {
            // A null share gives null instead of throwing, unlike the converters that run a null
            // check first.
            if (share == null)
            {
                return null;
            }
            var sharedContract = new SharedContract
                                     {
                                         Id = share.ID,
                                         CId = share.SourceId,
                                         Title=share.Title,
                                         Content=share.Content,
                                         ShareDate=share.SharedDate,
                                         FromUserId=share.FromUserId,
                                         FirstUserId=share.FirstUserId,
                                         FirstUserName=share.FirstUserName
                                     };

            // The user is checked for null before its ID is read. With nobody in the current
            // context, IsMyShare is false.
            if (ContextService.Current.User != null && sharedContract.FromUserId == ContextService.Current.User.ID )
            {
                sharedContract.IsMyShare = true;
            }
            else
            {
                sharedContract.IsMyShare = false;
            }

            sharedContract.FromUserName = share.FromUserName;
            // Numbers that SharedType does not define pass through Enum.ToObject unchanged.
            sharedContract.Type = (SharedType) Enum.ToObject(typeof (SharedType), share.Type);

            return sharedContract;
        }
    }
}
