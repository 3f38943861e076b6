/*
 * Extends AddFeedMessage with a settable list of further integer ids, OtherIds.
 */
using System.Collections.Generic;

namespace RenneDor.Dornevik.BusinessServices.EventMessages
{
    public class AddFeedToOthersMessage : AddFeedMessage
    {
        public List<int> OtherIds { get; set; }
    }
}
