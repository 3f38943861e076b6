using System;
using System.IO;
using RenneDor.Dornevik.RssModule;
using Xunit;

namespace RenneDor.Dornevik.Tests
{
    public class RssReaderTests
    {
        public static string WriteFeed(params string[] items)
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(file, "<?xml version=\"1.0\"?><rss version=\"2.0\"><channel><title>t</title>" + string.Concat(items) + "</channel></rss>");
            return file;
        }

        public static string Item(string title, string pubDate)
        {
            return "<item><title>" + title + "</title><link>http://blog.test/" + title + "</link><description>&lt;p&gt;" + title + " body&lt;/p&gt;</description><pubDate>" + pubDate + "</pubDate></item>";
        }

        [Fact]
        public void ReadsTheItemsWithTheirDates()
        {
            var reader = new RssReader { RssAddress = WriteFeed(Item("first", "Mon, 07 Dec 2026 08:30:00 GMT"), Item("second", "Tue, 08 Dec 2026 09:00:00 GMT")) };

            var items = reader.GetRssInfo();

            Assert.Equal(2, items.Count);
            Assert.Equal("first", items[0].Title);
            Assert.Equal("http://blog.test/first", items[0].Link);
            Assert.Equal("<p>first body</p>", items[0].Description);
            Assert.Equal(new DateTime(2026, 12, 7, 8, 30, 0), items[0].PubDate.ToUniversalTime());
            Assert.Equal(new DateTime(2026, 12, 8, 9, 0, 0), items[1].PubDate.ToUniversalTime());
        }
    }
}
