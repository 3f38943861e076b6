/*
 * Tests for server news, hot-blog ranking, sharing and comment titles. Rows that no service used
 * here writes (ServerNews, TagRelation, Visited, Shared, UserStatus) are inserted with Sql. Their
 * dates are set relative to now(), so the date windows passed to the services pick a known subset.
 * BlogTests.OnNewServer gives a new server ID that keeps the per-server lists and counts to this
 * test's rows. The share test signs in a viewer who is a friend of the sharer, so friend lists and
 * the IsMyShare flag can be checked from both sides.
 */
using System;
using System.Linq;
using RenneDor.Dornevik.BusinessObjects.Enumeration;
using RenneDor.Dornevik.BusinessServices;
using RenneDor.Dornevik.DataEntities;
using Xunit;

namespace RenneDor.Dornevik.Tests
{
    public class ShareAndNewsTests : ServiceTest
    {
        public ShareAndNewsTests(ServicesFixture fixture) : base(fixture)
        {
        }

        [Fact]
        public void ListsCountsAndDeletesTheNewsOfAServerByTag()
        {
            var user = NewUser();
            // The two blogs supply the cID values of the news rows.
            int first = Get<BlogService>().AddBlog(user, "t", "x", 0), second = Get<BlogService>().AddBlog(user, "t", "x", 0);
            var server = BlogTests.OnNewServer();
            var tagName = Guid.NewGuid().ToString("N");
            var tag = Get<TagService>().AddTag(tagName, 0, TagType.None).Single();
            // Four rows. n1 and n2 are from the last two hours on this server with TagType 1, and
            // only n1 carries a UserID. n3 is ten days old with TagType 2. n4 is on server 0.
            var ids = Sql<int>("insert into ServerNews (cID, TagID, TagType, ServerID, Title, UpdateDate, UserID) values " +
                "(@first, @tag, 1, @server, 'n1', now() - interval '1 hour', @ID), (@second, @tag, 1, @server, 'n2', now() - interval '2 hours', 0), " +
                "(@second, @tag, 2, @server, 'n3', now() - interval '10 days', 0), (@first, @tag, 1, 0, 'n4', now(), 0) returning ID", new { first, second, tag, server, user.ID });
            var news = Get<ServerNewsService>();
            // This one-day window keeps n1 and n2 and drops n3; n4 never appears because it is on
            // another server.
            DateTime from = DateTime.Now.AddDays(-1), to = DateTime.Now;

            // Results come newest first (n1, one hour old, before n2, two hours old), and each
            // carries the news row's Title and UserID.
            var byName = news.GetBlogByTagName(tagName, server, from, to, 0, 10);
            Assert.Equal(new[] { first, second }, byName.Select(b => b.Id));
            Assert.Equal(Tuple.Create("n1", user.ID), Tuple.Create(byName[0].Title, byName[0].UserId));
            // Start 1 skips n1, leaving only the second blog.
            Assert.Equal(new[] { second }, news.GetBlogByTagID(tag, server, from, to, 1, 10).Select(b => b.Id));
            Assert.Equal(2, news.GetServerNewsCountByTagName(tagName, server, from, to));
            // Widening the window by 30 days brings n3 in, giving 3.
            Assert.Equal(3, news.GetServerNewsCountByTagID(tag, server, from.AddDays(-30), to));

            // DeleteNews returns true for the first delete and false for the second.
            Assert.True(news.DeleteNews(ids[0]));
            Assert.False(news.DeleteNews(ids[0]));
            // This removes n2 only. n3 has the same cID but TagType 2, so it survives, as the last
            // query shows.
            news.DeleteNewsByCidAndTagType(second, 1);
            Assert.Empty(news.GetBlogByTagID(tag, server, from, to, 0, 10));
            Assert.Equal(new[] { "n3" }, news.GetBlogByTagName(tagName, server, from.AddDays(-30), to, 0, 10).Select(b => b.Title));
        }

        [Fact]
        public void RanksTheHotBlogsOfAServerByVisits()
        {
            // Visit counts come from VisitedRepository and comments from CommentRepository.
            var author = NewUser();
            // The author is passed so that this author's blogs are counted under the new server.
            var server = BlogTests.OnNewServer(author);
            var blogs = Get<BlogService>();
            // read gets ReadCount 1 and one visit, visited gets two visits and no reads, and old
            // is moved back three days.
            int read = blogs.AddBlog(author, "t", "x", 0), visited = blogs.AddBlog(author, "t", "x", 0), old = blogs.AddBlog(author, "t", "x", 0);
            // GetTagIdByName returns a nullable, and .Value relies on this tag name already
            // existing in the database.
            var image = Get<TagService>().GetTagIdByName("图片").Value;
            // read and old are tagged with relation type 4, and visited with type 2.
            Sql<int>("update Blog set ReadCount = 1 where ID = @read; update Blog set PublishDate = now() - interval '3 days' where ID = @old; " +
                "insert into TagRelation (TagID, TagableID, TagType) values (@image, @read, 4), (@image, @visited, 2), (@image, @old, 4); " +
                "insert into Visited (CId, CIdType) values (@read, 1), (@visited, 1), (@visited, 1)", new { read, visited, old, image });
            var news = Get<ServerNewsService>();

            // A day span of 0 covers only today, so old is left out. Ranking follows visit count
            // (2 before 1), not ReadCount.
            var today = news.GetHotBlogByTag(null, server, null, 0, 0, 10);
            Assert.Equal(new[] { visited, read }, today.Select(b => b.Id));
            Assert.Equal(new[] { 2, 1 }, today.Select(b => b.VisitedCount));
            Assert.Equal(2, news.GetHotBlogCountByTag(null, server, null, 0));
            // A span of 5 days brings old in, giving 3.
            Assert.Equal(3, news.GetHotBlogCountByTag(null, server, null, 5));
            // With TagType.System, all three tagged blogs match. With TagType.Image, only read and
            // old match, the two whose relations were stored with type 4.
            Assert.Equal(new[] { visited, read, old }, news.GetHotBlogByTag(image, server, TagType.System, 5, 0, 10).Select(b => b.Id));
            Assert.Equal(2, news.GetHotBlogCountByTag(image, server, TagType.System, 0));
            Assert.Equal(new[] { read, old }, news.GetHotBlogByTag(image, server, TagType.Image, 5, 0, 10).Select(b => b.Id));
            Assert.Equal(1, news.GetHotBlogCountByTag(image, server, TagType.Image, 0));
        }

        [Fact]
        public void SharesABlogAndListsTheShares()
        {
            // The original author's name comes from AccountRepository.GetRoleNameByUserId.
            var owner = NewUser();
            var sharer = NewUser();
            // viewer is signed in and made a friend of sharer.
            var viewer = SignIn(NewUser());
            BlogTests.OnNewServer(owner);
            Get<FriendService>().AddFriend(viewer.ID, sharer.ID);
            Get<FriendService>().Through(sharer.ID, viewer.ID, "");
            var blog = Get<BlogService>().AddBlog(owner, "原文", "<p>内容</p>", 0);
            var shares = Get<SharedService>();

            // The share copies the blog's title and content, records owner as first user under the
            // name "role" followed by the owner ID, and keeps the blog as CId and sharer as
            // FromUserId.
            var share = shares.AddShared(sharer, blog, SharedType.Blog);
            Assert.Equal(Tuple.Create("原文", "<p>内容</p>", owner.ID, "role" + owner.ID, blog, sharer.ID), Tuple.Create(share.Title, share.Content, share.FirstUserId, share.FirstUserName, share.CId, share.FromUserId));
            // Sharing also writes a type 10 Feed row for the sharer, pointing at the share, whose
            // content links to the share's detail page and includes the blog content.
            var feed = Sql<Feed>("select * from Feed where FromUserId = @ID and Type = 10 order by ID", new { sharer.ID }).First();
            Assert.Equal(share.Id, feed.CId);
            Assert.Contains("分享了 <a href='/repaste/detail/?shareID=" + share.Id + "'>原文</a><p>内容</p>", feed.Content);
            // An unknown blog ID gives null.
            Assert.Null(shares.AddShared(sharer, -1, SharedType.Blog));
            // A second share by sharer, plus viewer's own share of the same blog, set up the
            // counts below.
            var again = shares.AddShared(sharer, Get<BlogService>().AddBlog(owner, "另一篇", "x", 0), SharedType.Blog);
            shares.AddShared(viewer, blog, SharedType.Blog);

            // A user's shares are listed newest first.
            Assert.Equal(new[] { again.Id, share.Id }, shares.GetUserShareds(sharer.ID, 0, 10).Select(s => s.Id));
            Assert.Equal(2, shares.GetUserSharedsCount(sharer.ID));
            // viewer sees sharer's two shares, and start 1 skips the newer one. sharer, in turn,
            // counts viewer's single share.
            Assert.Equal(new[] { share.Id }, shares.GetFriendShares(viewer.ID, 1, 10).Select(s => s.Id));
            Assert.Equal(2, shares.GetFriendSharedsCount(viewer.ID));
            Assert.Equal(1, shares.GetFriendSharedsCount(sharer.ID));
            // Both shares of the original blog are counted.
            Assert.Equal(2, shares.GetShareCount(share));
            // IsMyShare compares against the signed-in user, so it flips once sharer signs in.
            Assert.False(shares.GetShareInfo(share.Id).IsMyShare);
            SignIn(sharer);
            Assert.True(shares.GetShareInfo(share.Id).IsMyShare);

            // A second delete returns false, and the deleted share can no longer be read.
            Assert.True(shares.DeleteShare(share.Id));
            Assert.False(shares.DeleteShare(share.Id));
            Assert.Null(shares.GetShareInfo(share.Id));
        }

        [Fact]
        public void RendersTheTitlesOfCommentsOnBlogsSharesAndMoods()
        {
            // The mood is read through MoodRepository.GetStatusById.
            var user = NewUser();
            var blog = Get<BlogService>().AddBlog(user, "标题", "x", 0);
            // The Shared and UserStatus rows carry only the fields the titles read.
            var share = Sql<int>("insert into Shared (Title) values ('分享') returning ID").Single();
            var mood = Sql<int>("insert into UserStatus (UserId, Content) values (@ID, '开心') returning ID", new { user.ID }).Single();
            var comments = Get<CommentService>();

            // The second argument names the item's table. Blog and share titles link to their
            // detail pages by ID, mood titles quote the mood's content without a link, and
            // GeReplyTitle gives the reply wording of each.
            Assert.Equal("评论了博客 <a href='/blog/detail/?blogID=" + blog + "'>标题</a>", comments.GetResponseTitle(blog, "Blog"));
            Assert.Equal("回复了博客 <a href='/blog/detail/?blogID=" + blog + "'>标题</a> 的评论", comments.GeReplyTitle(blog, "Blog"));
            Assert.Equal("评论了分享 <a href='/repaste/detail/?shareID=" + share + "'>分享</a>", comments.GetResponseTitle(share, "Shared"));
            Assert.Equal("回复了分享 <a href='/repaste/detail/?shareID=" + share + "'>分享</a> 的评论", comments.GeReplyTitle(share, "Shared"));
            Assert.Equal("评论了心情：开心", comments.GetResponseTitle(mood, "UserStatus"));
            Assert.Equal("回复了心情：开心", comments.GeReplyTitle(mood, "UserStatus"));
        }
    }
}
