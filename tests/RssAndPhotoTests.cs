/*
 * Tests for RSS import and photo storage. WriteFeed and Item build a small RSS 2.0 file in the
 * temp folder, and Sql points the user's RssAddress at that local path. The import test checks
 * which items GetRssInfoByAddress lists before and after ImportRss, and which of them become
 * blogs. The photo test adds photos for the signed-in user and checks their paths, their order,
 * that each user sees only their own photos, and the results of deleting.
 */
using System;
using System.IO;
using System.Linq;
using RenneDor.Dornevik.BusinessServices;
using Xunit;

namespace RenneDor.Dornevik.Tests
{
    public class RssAndPhotoTests : ServiceTest
    {
        public RssAndPhotoTests(ServicesFixture fixture) : base(fixture)
        {
        }

        private static string WriteFeed(params string[] items)
        {
            // A fresh GUID file name on each call keeps the first and the rewritten feed, and
            // feeds from other tests, apart.
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(file, "<?xml version=\"1.0\"?><rss version=\"2.0\"><channel><title>t</title>" + string.Concat(items) + "</channel></rss>");
            return file;
        }

        private static string Item(string title, string pubDate)
        {
            // The description is HTML-escaped inside the XML; the import test expects it back
            // unescaped as the blog content.
            return "<item><title>" + title + "</title><link>http://blog.test/" + title + "</link><description>&lt;p&gt;" + title + " body&lt;/p&gt;</description><pubDate>" + pubDate + "</pubDate></item>";
        }

        [Fact]
        public void ImportsOnlyTheRssItemsNewerThanTheLastImportedBlog()
        {
            var user = NewUser();
            var rss = Get<RssService>();
            string first = Item("first", "Mon, 07 Dec 2026 08:30:00 GMT"), second = Item("second", "Tue, 08 Dec 2026 09:00:00 GMT");
            var feed = WriteFeed(first, second);
            Sql<int>("update Users set RssAddress = @feed where ID = @ID", new { feed, user.ID });

            // With nothing imported yet, both items are listed in feed order.
            Assert.Equal(new[] { "first", "second" }, rss.GetRssInfoByAddress(user.ID, feed).Select(i => i.Title));
            rss.ImportRss(user.ID);
            // After the import, nothing from the same feed is listed any more.
            Assert.Empty(rss.GetRssInfoByAddress(user.ID, feed));

            // The rewritten feed adds "older", dated before "first", and "third", dated after
            // "second". Both are listed, but ImportRss takes only "third", and "older" is still
            // listed afterwards.
            feed = WriteFeed(Item("older", "Sun, 06 Dec 2026 08:00:00 GMT"), first, second, Item("third", "Wed, 09 Dec 2026 10:00:00 GMT"));
            Sql<int>("update Users set RssAddress = @feed where ID = @ID", new { feed, user.ID });
            Assert.Equal(new[] { "older", "third" }, rss.GetRssInfoByAddress(user.ID, feed).Select(i => i.Title));
            rss.ImportRss(user.ID);
            var blogs = Get<BlogService>().GetBlogs(user.ID, 0, 10);
            Assert.Equal(new[] { "third", "second", "first" }, blogs.Select(b => b.Title));
            // An imported blog gets access 2, the item link as SourceLink, and the unescaped
            // description as its content.
            Assert.Equal(Tuple.Create(2, "http://blog.test/third", "<p>third body</p>"), Tuple.Create(blogs[0].Access, blogs[0].SourceLink, blogs[0].content));
            Assert.Equal(new[] { "older" }, rss.GetRssInfoByAddress(user.ID, feed).Select(i => i.Title));
        }

        [Fact]
        public void StoresListsAndDeletesTheSignedInUsersPhotos()
        {
            var user = SignIn(NewUser());
            var photos = Get<PhotoService>();

            // AddPhoto works for the signed-in user. As the 1.jpg case shows, the thumbnail path
            // is the source path with sourceImage replaced by smallImage.
            var first = photos.AddPhoto("/u/sourceImage/1.jpg");
            var second = photos.AddPhoto("/u/sourceImage/2.jpg");
            Assert.Equal("/u/smallImage/1.jpg", first.ThumbilePath);
            // Photos are listed newest first.
            var listed = photos.GetPhotos(user.ID);
            Assert.Equal(new[] { second.Id, first.Id }, listed.Select(p => p.Id));
            Assert.Equal(new[] { "/u/sourceImage/2.jpg", "/u/smallImage/2.jpg" }, new[] { listed[0].FullPath, listed[0].ThumbilePath });
            // A user with no photos gets an empty list.
            Assert.Empty(photos.GetPhotos(NewUser().ID));

            // Deleting the same photo again returns false.
            Assert.True(photos.DeletePhoto(first.Id));
            Assert.False(photos.DeletePhoto(first.Id));
            Assert.Equal(new[] { second.Id }, photos.GetPhotos(user.ID).Select(p => p.Id));
        }
    }
}
