/*
 * Tests BlogService and its helpers with xUnit. Blogs are written through the service, then
 * adjusted with raw Sql (read counts, publish dates, visits) so each expected order is fixed.
 * OnNewServer gives authors a game role on a fresh server for the server-scoped lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenneDor.Dornevik.BusinessObjects;
using RenneDor.Dornevik.BusinessObjects.Enumeration;
using RenneDor.Dornevik.BusinessServices;
using RenneDor.Dornevik.DataEntities;
using Xunit;

namespace RenneDor.Dornevik.Tests
{
    public class BlogTests : ServiceTest
    {
        public BlogTests(ServicesFixture fixture) : base(fixture)
        {
        }

        /// <summary>A new server, with a game role on it for each account.</summary>
        public static int OnNewServer(params AccountContract[] users)
        {
            var server = Sql<int>("insert into Server (Name) values ('s') returning ID").Single();
            foreach (var user in users)
            {
                // Each role name is 'role' plus the user ID, which is what the Author checks
                // compare with.
                Sql<int>("insert into GameRole (userId, RoleName, ServerId) values (@ID, 'role' || @ID, @server) returning ID", new { user.ID, server });
            }
            return server;
        }

        [Fact]
        public void WritesUpdatesReadsAndDeletesBlogs()
        {
            var user = SignIn(NewUser());
            var blogs = Get<BlogService>();
            // Arguments are content, title, a kind and access, and the blog belongs to the
            // signed-in user.
            var open = blogs.AddBlog("<p>正文</p><img src='/u/sourceImage/a.jpg'/>", "公开", 1, 0);
            var self = blogs.AddBlog("私密", "私密", 1, 1);
            // With kind 2 the blog is read back with access 2 even though the last argument is 0.
            var mine = blogs.AddBlog("x", "用户博客", 2, 0);

            Assert.Equal(new[] { 0, 1, 2 }, new[] { open, self, mine }.Select(id => blogs.GetBlog(id).Access));
            // Type-3 feeds are written for the public and the kind-2 blogs, not for the private
            // one.
            var feeds = Sql<Feed>("select * from Feed where FromUserId = @ID and Type = 3 order by ID", new { user.ID });
            Assert.Equal(new[] { open, mine }, feeds.Select(f => f.CId));
            // The feed links the title, keeps the text and lists images, with sourceImage paths
            // turned into smallImage.
            Assert.Contains("发表了博客 <a href='/blog/detail/?blogID=" + open + "'>公开</a><p>正文</p><ul><li class='picimg'>", feeds[0].Content);
            Assert.Contains("<img src='/u/smallImage/a.jpg'", feeds[0].Content);

            blogs.UpdateBlog(open, "新标题", "新内容", 2);
            blogs.UpdateReadCount(open);
            blogs.UpdateReadCount(open);
            var blog = blogs.GetBlog(open);
            // Two UpdateReadCount calls give a read count of 2.
            Assert.Equal(Tuple.Create("新标题", "新内容", 2, 2), Tuple.Create(blog.Title, blog.Content, blog.Access, blog.ReadCount));
            Assert.True(blog.UpdateDate > DateTime.Now.AddMinutes(-1));
            blogs.DeleteBlog(open);
            // A deleted blog reads back as null.
            Assert.Null(blogs.GetBlog(open));
        }

        [Fact]
        public void ListsBlogsOfAnOwnerAsEachReaderMaySeeThem()
        {
            // GetBlogs(account), GetBlogByFrindId and NowMonthBlogs read comment counts (CommentRepository).
            var owner = NewUser();
            var friend = NewUser();
            var stranger = NewUser();
            SignIn(owner);
            Get<FriendService>().AddFriend(owner.ID, friend.ID);
            Get<FriendService>().Through(friend.ID, owner.ID, "");
            var blogs = Get<BlogService>();
            var open = blogs.AddBlog(owner, "<b>公开</b>", "<i>正文</i>", 0);
            var self = blogs.AddBlog(owner, "私密", "x", 1);
            var friends = blogs.AddBlog(owner, "好友", "x", 2);
            var old = blogs.AddBlog(owner, "旧", "x", 0);
            // Moving old into an earlier month makes it sort last and puts it in the 2020-01 month
            // list.
            Sql<int>("update Blog set PublishDate = '2020-01-15' where ID = @old", new { old });

            var all = blogs.GetBlogs(owner, 0, 10);
            // The owner sees every blog, newest first.
            Assert.Equal(new[] { friends, self, open, old }, all.Select(b => b.Id));
            // The account overload strips tags from title and content, while the int overload on
            // the next line keeps them.
            Assert.Equal(Tuple.Create("公开", "正文", 0), Tuple.Create(all[2].Title, all[2].content, all[2].CommentCount));
            Assert.Equal("<i>正文</i>", blogs.GetBlogs(owner.ID, 2, 1).Single().content);
            Assert.Equal(4, blogs.GetBlogsCountByUserId(owner.ID));

            // A friend sees the public and friends-only blogs but not the private one; a stranger
            // sees only the two public ones, here from index 1.
            Assert.Equal(new[] { friends, open, old }, blogs.GetBlogByFrindId(friend.ID, owner.ID, 0, 10).Select(b => b.Id));
            Assert.Equal(3, blogs.GetFriendBlogCount(friend.ID, owner.ID));
            Assert.Equal(new[] { old }, blogs.GetBlogByFrindId(stranger.ID, owner.ID, 1, 10).Select(b => b.Id));
            Assert.Equal(2, blogs.GetFriendBlogCount(stranger.ID, owner.ID));

            // Month lists filter on a yyyy-MM string.
            Assert.Equal(new[] { friends, self, open }, blogs.NowMonthBlogs(DateTime.Now.ToString("yyyy-MM"), owner.ID, 0, 10).Select(b => b.Id));
            Assert.Equal(new[] { old }, blogs.NowMonthBlogs("2020-01", owner.ID, 0, 10).Select(b => b.Id));
            Assert.Equal(1, blogs.NowMonthBlogsCount("2020-01", owner.ID));
        }

        [Fact]
        public void ListsHotTopAndRandomBlogsOfAServer()
        {
            // The author names come from AccountRepository.GetRoleNameByUserId.
            var author = NewUser();
            var elsewhere = NewUser();
            var server = OnNewServer(author);
            var blogs = Get<BlogService>();
            var tags = Get<TagService>();
            int hot = blogs.AddBlog(author, "热", "x", 0), warm = blogs.AddBlog(author, "温", "x", 0),
                old = blogs.AddBlog(author, "旧", "x", 0), plain = blogs.AddBlog(author, "无", "x", 0),
                off = blogs.AddBlog(elsewhere, "外", "x", 0);
            // Read counts 2 and 1 rank hot above warm, and old is pushed outside the one-day
            // window.
            Sql<int>("update Blog set ReadCount = 2 where ID = @hot; update Blog set ReadCount = 1 where ID = @warm; update Blog set PublishDate = now() - interval '3 days' where ID = @old", new { hot, warm, old });
            var tagName = Guid.NewGuid().ToString("N");
            // AddTag returns the tag IDs, and Single takes the only one.
            var tag = tags.AddTag(tagName, 0, TagType.None).Single();
            Func<int, TagType, TagRelation> relation = (id, type) => new TagRelation { TagID = tag, TagableID = id, TagType = (int)type, UpdateTime = DateTime.Now };
            // warm carries the tag as a Post and the others as Blog; off belongs to an author with
            // no role on this server.
            tags.AddTagRelations(new List<TagRelation> { relation(hot, TagType.Blog), relation(warm, TagType.Post), relation(old, TagType.Blog), relation(off, TagType.Blog) });
            DateTime from = DateTime.Now.AddDays(-1), to = DateTime.Now;

            // With a type given, only Blog relations inside the window count: old is too early and
            // warm is a Post, which leaves hot.
            var byType = blogs.GetHotBlogByTag(tag, TagType.Blog, server, from, to, 0, 10);
            Assert.Equal(new[] { hot }, byType.Select(b => b.Id));
            Assert.Equal("role" + author.ID, byType[0].Author);
            Assert.Equal(1, blogs.GetHotBlogCountByTag(tag, (int)TagType.Blog, server, from, to));
            // By tag name every type counts, giving hot and warm.
            Assert.Equal(new[] { hot, warm }, blogs.GetHotBlogByTag(tagName, server, from, to, 0, 10).Select(b => b.Id));
            Assert.Equal(2, blogs.GetHotBlogCountByTag(tagName, server, from, to));
            // Without dates old is included, and index 1 skips hot.
            Assert.Equal(new[] { warm, old }, blogs.GetHotBlogByTag(tagName, server, 1, 10).Select(b => b.Id));
            Assert.Equal(3, blogs.GetHotBlogCountByTag(tagName, server));
            var hotList = blogs.GetHotBlog(server, from, to, 0, 2);
            Assert.Equal(new[] { hot, warm }, hotList.Select(b => b.Id));
            Assert.All(hotList, b => Assert.Equal("role" + author.ID, b.Author));
            Assert.Equal(3, blogs.GetHotBlogCount(server, from, to));
            // Top blogs need no tag: all four server blogs by read count, with the newer plain
            // ahead of old on the tie at zero.
            Assert.Equal(new[] { hot, warm, plain, old }, blogs.GetTopBlog(server).Select(b => b.Id));

            var random = blogs.GetRandomBlogByTag(tagName, server, 2).Select(b => b.Id).ToList();
            // Two distinct blogs are drawn from the three tagged ones on the server.
            Assert.Equal(2, random.Distinct().Count());
            Assert.Subset(new HashSet<int> { hot, warm, old }, new HashSet<int>(random));
            Assert.Equal(3, blogs.GetRandomBlogCountByTag(tagName, server));
        }

        [Fact]
        public void StepsToTheNextAndPreviousBlogTheReaderMaySee()
        {
            var author = NewUser();
            var blogs = Get<BlogService>();
            int first = blogs.AddBlog(author, "1", "x", 0), hidden = blogs.AddBlog(author, "2", "x", 1), last = blogs.AddBlog(author, "3", "x", 0);

            SignIn(NewUser());
            // A stranger steps over the private blog, and at either end the same ID comes back.
            Assert.Equal(last, blogs.NextBlogId(first));
            Assert.Equal(first, blogs.PreviousBlogId(last));
            Assert.Equal(last, blogs.NextBlogId(last));
            Assert.Equal(first, blogs.PreviousBlogId(first));
            SignIn(author);
            // The author also sees the private blog in between.
            Assert.Equal(hidden, blogs.NextBlogId(first));
            Assert.Equal(hidden, blogs.PreviousBlogId(last));
        }

        [Fact]
        public void ListsTheVisitorsOfABlogOwner()
        {
            var owner = NewUser();
            // Visitors 1 and 2 visit the owner as type 1 and visitor 3 as type 2; the times fix
            // the order.
            Sql<int>("insert into Visited (UserId, UserName, VisitedUserID, CId, CIdType, VisitedTime) values " +
                     "(1, 'a', @ID, @ID, 1, now() - interval '2 hours'), (2, 'b', @ID, @ID, 1, now() - interval '1 hour'), (3, 'c', @ID, @ID, 2, now()) returning ID", new { owner.ID });
            var blogs = Get<BlogService>();

            // Each visitor came once, so the later visit ranks first.
            Assert.Equal(new[] { "b" }, blogs.GetTopVisitor(owner.ID, 1, 1).Select(v => v.UserName));
            Assert.Equal(new[] { "b", "a" }, blogs.GetVisitor(owner.ID, 1, 0, 10).Select(v => v.UserName));
            // The start index is a row offset.
            Assert.Equal(new[] { "a" }, blogs.GetVisitor(owner.ID, 1, 1, 10).Select(v => v.UserName));
            Assert.Equal(2, blogs.GetVisitorCount(owner.ID, 1));
        }

        [Fact]
        public void AddBlogsTagsEachBlogByItsContent()
        {
            var user = NewUser();
            Func<string, Blog> blog = content => new Blog { UserId = user.ID, Title = "t", Content = content, PublishDate = DateTime.Now, UpdateDate = DateTime.Now, SourceLink = "" };
            // Content decides the tag: an image wins over a video, a video alone gives 视频 and
            // plain text gives 新闻.
            var list = new List<Blog> { blog("<img src='/a.jpg'/><embed src='/v.swf'/>"), blog("<embed src='/v.swf'/>"), blog("文字") };
            var tags = Get<TagService>();

            Get<BlogService>().AddBlogs(list);

            // AddBlogs fills in each blog's ID, and GetBlogs lists newest first, hence the
            // Reverse.
            Assert.Equal(list.Select(b => b.ID), Get<BlogService>().GetBlogs(user.ID, 0, 10).Select(b => b.Id).Reverse());
            var expected = new[] { Tuple.Create("图片", TagType.Image), Tuple.Create("视频", TagType.Video), Tuple.Create("新闻", TagType.News) };
            for (var i = 0; i < 3; i++)
            {
                var tag = tags.GetTag(list[i].ID, TagType.None).Single();
                Assert.Equal(Tuple.Create(expected[i].Item1, (int)expected[i].Item2), Tuple.Create(tag.TagName, tag.TagType));
                // Each blog is linked to the single shared tag of that name.
                Assert.Equal(tags.GetTagIdByName(expected[i].Item1), tag.TagId);
            }
        }

        [Fact]
        public void BlogTypesAreAddedAndDeletedByBlog()
        {
            var blog = Get<BlogService>().AddBlog(NewUser(), "t", "x", 1);
            var types = Get<BlogTypeService>();
            types.Add(blog, 7, 2, DateTime.Now);
            types.Add(blog, 8, 2, DateTime.Now);
            // The rows come back in insertion order.
            Assert.Equal(new[] { 7, 8 }, Sql<int>("select CId from BlogType where BlogId = @blog order by ID", new { blog }));

            // Delete removes every type row of the blog.
            types.Delete(blog);
            Assert.Empty(Sql<int>("select CId from BlogType where BlogId = @blog", new { blog }));
        }
    }
}
