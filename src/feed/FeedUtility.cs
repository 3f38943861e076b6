/*
 * Builds the HTML preview shown under a feed item from the image or video URLs that StringUtils
 * finds in its content. Images win over videos, at most three items are visible, and each item is
 * wrapped in a link chosen by feed type: a prettyPhoto group for images, a detail page for videos.
 */
using RenneDor.Dornevik.BusinessObjects.Enumeration;
using RenneDor.Dornevik.Core.Web.Utils;
using System;
using System.Collections.Generic;
using System.Net;

namespace RenneDor.Dornevik.BusinessServices.feed
{
    public static class FeedUtility
    {
        /// <summary>
        /// Returns its input unchanged.
        /// </summary>
        public static string CheckAndGenerateFeedContent(string feedContent)
        {
            return feedContent;
        }

        /// <summary>
        /// Opening anchor to the blog or share detail page for blogId; any other feed type gets an
        /// empty string.
        /// </summary>
        private static string GetUrlPrevious(FeedType type, int blogId)
        {
           
            switch (type)
            {
                case FeedType.AddBlog:
                    return "<a href='/blog/detail/?blogID=" + blogId + "'>";
                case FeedType.UsrAddShared:
                    return "<a href='/repaste/detail/?shareID=" + blogId + "'>";
                default:
                    break;
            }
            return string.Empty;


        }

        public static string DisplayFeedContent(string content, int blogId,FeedType feedType)
        {
            string html = string.Empty;
            if (StringUtils.GetImgUrl(content).Count == 0 && StringUtils.GetVideoUrl(content).Count == 0)
            {
                return html;
            }
            List<string> coll;

            // Any image makes the video branch unreachable, even when the content also holds
            // videos.
            if (StringUtils.GetImgUrl(content).Count > 0)
            {
                coll = StringUtils.GetImgUrl(content);
                html = "<li class='picimg'>";
                string isShow = "";
                // Every image is emitted, but from index 3 on its anchor gets display:none; with
                // five images, indexes 0 to 2 show, 3 and 4 stay hidden, and the footer still
                // reports 5.
                for (int i = 0; i < coll.Count; i++)
                {
                    if (i > 2)
                    {
                        isShow = "none";
                    }
                   
                    // The thumbnail src swaps sourceImage for smallImage, while the anchor keeps
                    // the original URL.
                    html = html + GetImageUrlPrevious(feedType, blogId, coll[i], isShow) + "<img src='" + WebUtility.HtmlEncode(coll[i].Replace("sourceImage", "smallImage")) + "' width='80' height='100' /></a>";
                }
                html = html + "<p>共" + coll.Count + "张图片</p></li>";
                return html;
            }

            if (StringUtils.GetVideoUrl(content).Count > 0)
            {
                coll = StringUtils.GetVideoUrl(content);
                html = "<li class='picimg'>";
                // The loop stops after index 2, so at most three embeds are written, while the
                // footer counts all videos found.
                for (int i = 0; i < coll.Count; i++)
                {
                    html = html + GetUrlPrevious(feedType, blogId) + "<embed wmode='transparent' src='" + WebUtility.HtmlEncode(coll[i]) + "' width='113' height='74' type='application/x-shockwave-flash' loop='false' controls='SMALLCONSOLE' play='true' menu='false' quality='high' classid='clsid:d27cdb6e-ae6d-11cf-96b8-4445535400000' /></a>";
                    if (i == 2)
                    {
                        break;
                    }
                }
                html = html + "<p>共" + coll.Count + "个视频</p></li>";
                return html;
            }
            return string.Empty;
        }

        /// <summary>
        /// Image anchor pointing at the image itself, grouped as Blog_ or Share_ plus blogId; an
        /// empty isShow leaves display: with no value.
        /// </summary>
        private static string GetImageUrlPrevious(FeedType type, int blogId, string sourceUrl, string isShow)
        {
            sourceUrl = WebUtility.HtmlEncode(sourceUrl);
            switch (type)
            {
                case FeedType.AddBlog:
                    return "<a style='display:" + isShow + "' href='" + sourceUrl + "' rel='prettyPhoto[Blog_" + blogId + "]'>";
                case FeedType.UsrAddShared:
                    return "<a style='display:" + isShow + "' href='" + sourceUrl + "' rel='prettyPhoto[Share_" + blogId + "]'>";
                default:
                    break;
            }
            return string.Empty;
        }
    }
}
