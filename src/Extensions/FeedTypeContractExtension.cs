/*
 * Maps feed types onto two other enumerations: the category a feed belongs to, and the comment
 * type used for comments on it. The category map is strict and throws on types it does not list.
 * The comment-type map falls back to a default instead.
 */
using System;
using RenneDor.Dornevik.BusinessObjects.Enumeration;

namespace RenneDor.Dornevik.BusinessServices.Extensions
{
    public static class FeedTypeContractExtension
    {
        /// <summary>
        /// 动态分类
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static FeedCategory ToCategory(this FeedType type){
            // User activity types map to User, and organization and membership types map to
            // Organization. Any type not listed throws NotSupportedException, so each new FeedType
            // value needs a case here before it can be categorised.
            switch(type){
                case FeedType.AddGame:
                case FeedType.AddMood:
                case FeedType.AddRecommendBlog:
                case FeedType.JoinFriend:
                case FeedType.Published:
                case FeedType.PublishMessage:
                case FeedType.Shared:
                    return FeedCategory.User;
                case FeedType.AddUser:
                case FeedType.CreateOrganization:
                case FeedType.DeleteMember:
                case FeedType.JoinOrganization:
                    return FeedCategory.Organization;
                default:
                    throw new NotSupportedException("This type has not defined.");
            }
        }
        /// <summary>
        /// 评论类型
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static CommentType ToCommentType(this FeedType type)
        {
            // Unlisted types fall through to Spectacle instead of throwing, so this map always
            // returns a value. These include AddGame, JoinFriend, AddUser and DeleteMember.
            switch (type)
            {
                case FeedType.AddMood:
                    return CommentType.Status;
                case FeedType.AddRecommendBlog:
                    return CommentType.Blog;
                case FeedType.Shared:
                    return CommentType.Shared;
                case FeedType.Published:
                case FeedType.PublishMessage:
                    return CommentType.MessageBoard;
                case FeedType.CreateOrganization:
                case FeedType.JoinOrganization:
                    return CommentType.Organization;
                default:
                    return CommentType.Spectacle;
            }
        }
    }
}
