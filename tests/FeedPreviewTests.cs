/*
 * Checks FeedUtility.DisplayFeedContent on its own, without the database fixture. The method turns
 * stored feed HTML into a preview list item. Images win over embedded videos. At most three items
 * of the chosen kind are visible, and the item ends with a total count; text-only content gives an
 * empty string.
 */
using System.Text.RegularExpressions;
using RenneDor.Dornevik.BusinessObjects.Enumeration;
using RenneDor.Dornevik.BusinessServices.feed;
using Xunit;

namespace RenneDor.Dornevik.Tests
{
    public class FeedPreviewTests
    {
        [Fact]
        public void ImagesComeFirstAndOnlyThreeAreVisible()
        {
            // Four images written with both quote styles and one embed, so the test covers mixed
            // media and attribute parsing.
            var content = "<p>x</p><img src='/u/sourceImage/1.jpg'/><embed src='http://v.test/a.swf'/>"
                          + "<img src=\"/u/sourceImage/2.jpg\"><img src='/u/sourceImage/3.jpg'/><img src='/u/sourceImage/4.jpg'/>";

            var html = FeedUtility.DisplayFeedContent(content, 7, FeedType.AddBlog);

            // All four images are emitted, but one is hidden with display:none, which leaves three
            // visible.
            Assert.Equal(4, Regex.Matches(html, "<img ").Count);
            Assert.Equal(1, Regex.Matches(html, "display:none").Count);
            // The preview rewrites the sourceImage path to smallImage.
            Assert.Contains("<img src='/u/smallImage/1.jpg'", html);
            // Each image links to its full-size source in a prettyPhoto gallery named from the
            // feed type and the id 7.
            Assert.Contains("href='/u/sourceImage/4.jpg' rel='prettyPhoto[Blog_7]'", html);
            // Once images are present, the embed is dropped.
            Assert.DoesNotContain("<embed", html);
            Assert.EndsWith("<p>共4张图片</p></li>", html);
        }

        [Fact]
        public void AtMostThreeVideosAreShown()
        {
            var content = "<embed src='http://v.test/1.swf'/><embed src='http://v.test/2.swf'/>"
                          + "<embed src='http://v.test/3.swf'/><embed src='http://v.test/4.swf'/>";

            // For UsrAddShared, the item links to the share detail page using the id 9.
            var html = FeedUtility.DisplayFeedContent(content, 9, FeedType.UsrAddShared);

            Assert.Equal(3, Regex.Matches(html, "<embed ").Count);
            Assert.StartsWith("<li class='picimg'><a href='/repaste/detail/?shareID=9'><embed wmode='transparent' src='http://v.test/1.swf'", html);
            Assert.EndsWith("<p>共4个视频</p></li>", html);
        }

        [Fact]
        public void PlainTextHasNoPreview()
        {
            Assert.Equal(string.Empty, FeedUtility.DisplayFeedContent("只有文字 <b>bold</b>", 1, FeedType.AddBlog));
        }
    }
}
