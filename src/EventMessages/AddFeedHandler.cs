using System.Collections.Generic;
using System.Linq;
using RenneDor.Dornevik.BusinessServices.Extensions;
using RenneDor.Dornevik.DataEntities;
using RenneDor.Dornevik.DataProvider;

namespace RenneDor.Dornevik.BusinessServices.EventMessages
{
    /// <summary>
    /// Stores an AddFeedMessage as one Feed row for the acting user and, for an
    /// AddFeedToOthersMessage, one for each other user of OtherIds: one row per distinct user.
    /// </summary>
    public class AddFeedHandler
    {
        private readonly IFeedRepository feedRepository;

        public AddFeedHandler(IFeedRepository feedRepository)
        {
            this.feedRepository = feedRepository;
        }

        public void Handle(AddFeedMessage message)
        {
            var userIds = new List<int> { message.UserId };
            var others = message as AddFeedToOthersMessage;
            if (others != null && others.OtherIds != null)
            {
                userIds.AddRange(others.OtherIds);
            }
            foreach (var userId in userIds.Distinct())
            {
                feedRepository.AddFeed(new Feed
                {
                    UserId = userId,
                    FromUserId = message.UserId,
                    FromUserTrueName = message.UserName,
                    CId = message.CId,
                    Content = message.Content,
                    Type = (int)message.Type,
                    Category = (int)message.Type.ToCategory(),
                    CreateDate = message.Time
                });
            }
        }
    }
}
