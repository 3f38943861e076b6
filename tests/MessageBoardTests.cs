/*
 * Takes one user's message board through its whole life via the services. Two messages are
 * published, which also posts a feed to the owner and lets the owner's comment show up as a reply.
 * The board is then paged and counted, partly marked read, and cut down by deletion.
 */
using System.Linq;
using RenneDor.Dornevik.BusinessObjects.Enumeration;
using RenneDor.Dornevik.BusinessServices;
using Xunit;

namespace RenneDor.Dornevik.Tests
{
    public class MessageBoardTests : ServiceTest
    {
        public MessageBoardTests(ServicesFixture fixture) : base(fixture) { }

        /// <summary>A user's board: any kind but ByWho (an org's).</summary>
        private const MsgBoardType UserBoard = 0;

        [Fact]
        public void UserBoardMessagesArePublishedReadAndDeleted()
        {
            var boards = Get<MessageBoardService>();
            // The writer gets a game role named "游侠", and the feed's link text shows that role
            // name rather than the account name.
            var writer = SignIn(FriendTests.WithRole(Get<AccountService>(), NewUser("留言人"), "游侠"));
            var owner = NewUser("主人");

            var first = boards.PublishMessageBoard(writer.ID, owner.ID, "第一条留言，写得比较长一些", UserBoard);
            var second = boards.PublishMessageBoard(writer.ID, owner.ID, "第二条", UserBoard);
            Assert.True(first.IsNew);
            var feed = Get<FeedService>().FindAllFeeds(owner.ID).First();
            Assert.Equal(FeedType.PublishMessage, feed.Type);
            Assert.Equal(second.ID, feed.CId);
            Assert.Equal("<a href='/user/?userID=" + writer.ID + "'>游侠</a> 留言：<a href='/messageboard/?messageID=" + second.ID + "&type=0'>第二条</a>", feed.Content);
            var reply = Get<CommentService>().SaveComment(owner.ID, "主人", CommentType.MsgBoard, first.ID, "回复", "");
            Assert.Equal(reply.ID, Assert.Single(Get<FeedService>().FindHimSelfFeeds(writer.ID, 1, 1)[0].CommentContracts).ID);

            var list = boards.GetMessageBoard(owner.ID, 0, 10, UserBoard);
            Assert.Equal(new[] { second.ID, first.ID }, list.Select(m => m.ID));
            Assert.Equal(writer.ID, list[1].FromUser);
            Assert.Equal(reply.ID, Assert.Single(list[1].Response).ID);
            // On a user's board OrgCreator is -1; on a guild board it holds the guild's founder.
            Assert.Equal(-1, list[1].OrgCreator);
            Assert.Equal(new[] { first.ID }, boards.GetMessageBoard(owner.ID, 1, 1, UserBoard).Select(m => m.ID));
            Assert.Equal(2, boards.GetMsgCount(owner.ID, UserBoard));
            Assert.Equal(2, boards.GetNewMsgCount(owner.ID, null));

            // With the same paging pair as a first page of size 1, this marks only the newest
            // message read. That is why the IsNew list below reads false for the second message
            // and true for the first.
            boards.UpdateMessageBoardReadStatus(owner.ID, 0, 1);
            Assert.Equal(1, boards.GetNewMsgCount(owner.ID, null));
            Assert.Equal(new[] { false, true }, boards.GetMessageBoard(owner.ID, 0, 10, UserBoard).Select(m => m.IsNew));

            // Deleting needs the board type the message was posted under. The wrong type returns
            // false and leaves the message in place.
            Assert.False(boards.DeleteMsgBoard(first.ID, MsgBoardType.ByWho));
            Assert.True(boards.DeleteMsgBoard(first.ID, UserBoard));
            Assert.Equal(new[] { second.ID }, boards.GetMessageBoard(owner.ID, 0, 10, UserBoard).Select(m => m.ID));
            // Only the first message was still unread, so deleting it drops the new count to zero.
            Assert.Equal(0, boards.GetNewMsgCount(owner.ID, null));
        }
    }
}
