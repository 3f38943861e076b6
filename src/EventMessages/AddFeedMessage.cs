/*
 * Carries the data for one new feed entry as a DorbeRioMessage: the acting user, the related
 * item's CId, the rendered content, its FeedType and its time.
 */
using System;
using RenneDor.Dornevik.BusinessObjects;
using RenneDor.Dornevik.BusinessObjects.Enumeration;
using RenneDor.Dornevik.Core.EventMessages;

namespace RenneDor.Dornevik.BusinessServices.EventMessages
{
    public class AddFeedMessage : DorbeRioMessage
    {
        public int UserId { get; set; }
        public string UserName { get; set; }
        public int CId { get; set; }
        public string Content { get; set; }
        public FeedType Type { get; set; }

        public DateTime Time { get; set; }
    }
}
