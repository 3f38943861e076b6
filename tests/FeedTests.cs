/*
 * Runs one long scenario through FeedService, CommentService, FriendService and AccountService.
 * "Me" becomes confirmed friends with one user and only sends a request to another. Several feeds
 * are then added, and the test checks the merged timeline, paging, category filters, each user's
 * own feeds and deletion. Feeds are expected newest first, so the order of the AddFeed calls fixes
 * every expected list. The JoinFriend feed created by Through is the oldest.
 */
using System.Collections.Generic;
using System.Linq;
using RenneDor.Dornevik.BusinessObjects;
using RenneDor.Dornevik.BusinessObjects.Enumeration;
using RenneDor.Dornevik.BusinessServices;
using RenneDor.Dornevik.BusinessServices.feed;
using Xunit;

namespace RenneDor.Dornevik.Tests
{
    public class FeedTests : ServiceTest
    {
        public FeedTests(ServicesFixture fixture) : base(fixture) { }

        [Fact]
        public void FeedsAreStoredAndReadWithCommentsAndReplies()
        {
            var feeds = Get<FeedService>();
            var comments = Get<CommentService>();
            var me = NewUser("我");
            var friend = NewUser("好友");
            var asked = NewUser("未确认");
            Get<FriendService>().AddFriend(friend.ID, me.ID);
            SignIn(me);
            Get<FriendService>().Through(me.ID, friend.ID, "");
            Get<FriendService>().AddFriend(me.ID, asked.ID);

            // Builds the content through FeedStrategyFactory and a FeedParam instead of passing a
            // TextFeedStrategy directly.
            feeds.AddFeed(friend.ID, "好友", 0, FeedType.AddMood, Get<FeedStrategyFactory>().create(FeedType.AddMood, new FeedParam { Text = "好友的心情" }));
            // stored in the friend's list and in mine: shown once, my copy
            feeds.AddFeed(friend.ID, "好友", 0, new List<int> { me.ID }, FeedType.Published, new TextFeedStrategy("好友给我"));
            feeds.AddFeed(asked.ID, "未确认", 0, FeedType.AddMood, new TextFeedStrategy("未确认的人"));
            feeds.AddFeed(me.ID, "我", me.ID, FeedType.AddUser, new TextFeedStrategy("公会动态"));
            var mood = Get<AccountService>().AddStatus(me.ID, "我的心情");
            feeds.AddFeed(me.ID, "我", mood.ID, FeedType.AddMood, new TextFeedStrategy("我的心情"));
            var comment = comments.SaveComment(friend.ID, "好友", CommentType.Status, mood.ID, "好心情", "角色");
            var reply = comments.Publish(me, "Reply", comment.ID, "谢谢");

            var all = feeds.FindAllFeeds(me.ID);
            // JoinFriend is compared by type because its content is generated HTML links.
            Assert.Equal(new[] { "我的心情", "公会动态", "好友给我", "好友的心情", FeedType.JoinFriend.ToString() },
                all.Select(f => f.Type == FeedType.JoinFriend ? f.Type.ToString() : f.Content));
            // The shown "好友给我" row is the one stored under my UserId, not the friend's copy.
            Assert.Equal(me.ID, Sql<int>("select UserId from Feed where ID = @Id", all[2]).Single());
            var commented = all[0];
            Assert.Equal(FeedCategory.User, commented.Category);
            Assert.Equal(comment.ID, Assert.Single(commented.CommentContracts).ID);
            Assert.Equal(reply.ID, Assert.Single(commented.CommentContracts[0].CommentReply).ID);

            // Skip 1, take 2.
            Assert.Equal(new[] { "公会动态", "好友给我" }, feeds.FindAllFeeds(me.ID, 1, 2).Select(f => f.Content));
            Assert.Equal(new[] { "公会动态" }, feeds.FindFeeds(me.ID, FeedCategory.Organization).Select(f => f.Content));
            // Four User feeds: all five minus the one Organization feed.
            Assert.Equal(4, feeds.FindFeeds(me.ID, FeedCategory.User).Count);
            Assert.Equal(new[] { "好友给我" }, feeds.FindFeeds(me.ID, FeedCategory.User, 1, 1).Select(f => f.Content));
            // The same feed row also shows in the friend's timeline, found by Id.
            Assert.Contains(feeds.FindAllFeeds(friend.ID), f => f.Id == commented.Id);

            Assert.Equal(new[] { "我的心情", "公会动态" }, feeds.FindHimSelfFeeds(me.ID, 0, 2).Select(f => f.Content));
            Assert.Equal(comment.ID, Assert.Single(feeds.FindHimSelfFeeds(me.ID, 0, 1)[0].CommentContracts).ID);
            // The friend's own feeds exclude the JoinFriend feed and the unconfirmed user's feed.
            Assert.Equal(new[] { "好友给我", "好友的心情" }, feeds.FindHimSelfFeeds(friend.ID, 0, 10).Select(f => f.Content));

            Assert.True(feeds.DeleteFeedById(commented.Id));
            // A second delete of the same id reports false.
            Assert.False(feeds.DeleteFeedById(commented.Id));
            Assert.DoesNotContain(feeds.FindAllFeeds(me.ID), f => f.Id == commented.Id);
        }
    }
}
