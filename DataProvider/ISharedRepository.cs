using System;
using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    /// <summary>
    /// 分享（Shared）的数据访问
    /// </summary>
    public interface ISharedRepository
    {
        /// <summary>Stores a share of the source item (FromUserId, FromUserName, FirstUserId, FirstUserName, SourceId, Type, Title, Content, SharedDate) and returns the stored row with its new ID.</summary>
        Shared AddShared(int fromUserId, string fromUserName, int firstUserId, string firstUserName, int sourceId, int type, string title, string content, DateTime sharedDate);

        /// <summary>Deletes the share with this id; true when a row was deleted.</summary>
        bool DeleteShared(int id);

        /// <summary>The shares made by the user's confirmed friends, newest first (SharedDate), paged by startIndex and count.</summary>
        List<Shared> GetFriendShareds(int userId, int startIndex, int count);

        /// <summary>Counts exactly the shares GetFriendShareds lists for the user.</summary>
        int GetFriendSharedsCount(int userId);

        /// <summary>How many times the source item was shared: the shares with this SourceId and Type.</summary>
        int GetSharedCount(int sourceId, int type);

        /// <summary>The share with this id, or null when there is none.</summary>
        Shared GetSharedInfo(int shareId);

        /// <summary>The shares made by the user (FromUserId), newest first (SharedDate), paged by startIndex and count.</summary>
        List<Shared> GetUserShareds(int userId, int startIndex, int count);

        /// <summary>Counts exactly the shares GetUserShareds lists for the user.</summary>
        int GetUserSharedsCount(int userId);
    }
}
