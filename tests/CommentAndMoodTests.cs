/*
 * Exercises CommentService and MoodService against the shared services fixture. Comments and
 * replies are attached to a status, then listed, paged, counted and deleted, and a user's statuses
 * are listed with the comments on them. Each test creates its own user and status, so counts only
 * cover records made in that test. Steps run in a fixed order, because each delete assertion
 * depends on what earlier lines have already removed.
 */
using System.Linq;
using RenneDor.Dornevik.BusinessObjects.Enumeration;
using RenneDor.Dornevik.BusinessServices;
using Xunit;

namespace RenneDor.Dornevik.Tests
{
    public class CommentAndMoodTests : ServiceTest
    {
        public CommentAndMoodTests(ServicesFixture fixture) : base(fixture) { }

        [Fact]
        public void CommentsAndRepliesAreSavedListedCountedAndDeleted()
        {
            var comments = Get<CommentService>();
            var user = NewUser("评论者");
            var mood = Get<AccountService>().AddStatus(user.ID, "评论对象").ID;
            // SaveComment takes a CommentType, while Publish takes the type as a string and the
            // whole account; both return the stored comment with its ID.
            var first = comments.SaveComment(user.ID, "评论者", CommentType.UserStatus, mood, "一", "角色");
            var second = comments.Publish(user, "UserStatus", mood, "二");
            var third = comments.SaveComment(user.ID, "评论者", CommentType.UserStatus, mood, "三", "角色");
            comments.SaveComment(user.ID, "评论者", CommentType.Spectacle, mood, "别的类型", "角色");
            var reply = comments.Publish(user, "Reply", first.ID, "回复一");
            var secondReply = comments.Publish(user, "reply", second.ID, "回复二");

            // Expected newest first: third, second, first.
            Assert.Equal(new[] { "三", "二", "一" }, comments.FindComments(mood, CommentType.UserStatus).Select(c => c.Content));
            Assert.Equal(new[] { "二" }, comments.FindComment(mood, CommentType.UserStatus, 1, 1).Select(c => c.Content));
            Assert.Equal(3, comments.GetCommentsCount(mood, CommentType.UserStatus));
            // With offset 1 and up to 5 rows, the newest comment ("三") is skipped, which leaves
            // second and then first.
            var listed = comments.GetCommentsByCIdAndType(mood, CommentType.UserStatus, 1, 5);
            Assert.Equal(new[] { second.ID, first.ID }, listed.Select(c => c.ID));
            Assert.Equal(reply.ID, Assert.Single(listed[1].CommentReply).ID);

            // Returns false for a top-level comment's id, so this overload only removes reply
            // records.
            Assert.False(comments.DeleteReply(first.ID));
            Assert.True(comments.DeleteReply(reply.ID));
            comments.Publish(user, "Reply", first.ID, "再回复一");
            // Clears every reply under first, including the one just added, and leaves second's
            // reply alone.
            comments.DeleteReplyByCommentId(first.ID);
            Assert.Empty(comments.FindComments(first.ID, CommentType.Reply));
            Assert.Equal(secondReply.ID, Assert.Single(comments.FindComments(second.ID, CommentType.Reply)).ID);
            Assert.True(comments.DeleteReply(mood, CommentType.UserStatus));
            Assert.Empty(comments.FindComments(second.ID, CommentType.Reply));
            Assert.False(comments.DeleteReply(mood, CommentType.UserStatus));

            Assert.True(comments.DeleteComment(third.ID));
            // A second delete of the same id reports false.
            Assert.False(comments.DeleteComment(third.ID));
            comments.DeleteComment(mood, CommentType.UserStatus);
            Assert.Equal(0, comments.GetCommentsCount(mood, CommentType.UserStatus));
            Assert.Equal(1, comments.GetCommentsCount(mood, CommentType.Spectacle));
        }

        [Fact]
        public void MoodsAreListedWithCommentsCountedAndDeleted()
        {
            var moods = Get<MoodService>();
            var user = NewUser("心情");
            var accounts = Get<AccountService>();
            var older = accounts.AddStatus(user.ID, "旧心情");
            var newer = accounts.AddStatus(user.ID, "新心情");
            // The comment uses CommentType.Status rather than UserStatus; that is the type the
            // mood list picks up as CommentContracts.
            var comment = Get<CommentService>().SaveComment(user.ID, "心情", CommentType.Status, older.ID, "赞", "角色");

            var list = moods.GetAllByUserId(user.ID, 0, 10);
            // Statuses are listed newest first.
            Assert.Equal(new[] { newer.ID, older.ID }, list.Select(m => m.ID));
            Assert.Equal("旧心情", list[1].Content);
            Assert.Equal(comment.ID, Assert.Single(list[1].CommentContracts).ID);
            Assert.Empty(list[0].CommentContracts);
            // Skip 1, take 1 returns only the older status.
            Assert.Equal(new[] { older.ID }, moods.GetAllByUserId(user.ID, 1, 1).Select(m => m.ID));
            Assert.Equal(2, moods.GetAllByUserIdCount(user.ID));

            moods.DeleteUserStatus(newer.ID);
            Assert.Equal(1, moods.GetAllByUserIdCount(user.ID));
            Assert.Equal(older.ID, Assert.Single(moods.GetAllByUserId(user.ID, 0, 10)).ID);
        }
    }
}
