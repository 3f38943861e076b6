/*
 * Maps a DataEntities.Feed row onto a FeedContract, copying the plain fields and turning the
 * stored Type and Category numbers into their enum types.
 */
using System;
using RenneDor.Dornevik.BusinessObjects;

namespace RenneDor.Dornevik.BusinessServices.Extensions
{
    public static class FeedContractExtension
    {
        public static FeedContract ToFeedContract(this DataEntities.Feed feed)
        {
            // Enum.ToObject does not check that a number is a defined member, so an unknown stored
            // value becomes an unnamed enum value rather than an error.
            return new FeedContract
                       {
                           Id = feed.ID,
                           CId = feed.CId,
                           Content = feed.Content,
                           CreateDate = feed.CreateDate,
                           FromUserID = feed.FromUserId,
                           FromUserTrueName = feed.FromUserTrueName,
                           Type = (BusinessObjects.Enumeration.FeedType)Enum.ToObject(typeof(BusinessObjects.Enumeration.FeedType), feed.Type),
                           Category = (BusinessObjects.Enumeration.FeedCategory)Enum.ToObject(typeof(BusinessObjects.Enumeration.FeedCategory), feed.Category)
                       };
        }
    }
}
