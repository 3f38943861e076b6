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
        Shared AddShared(int fromUserId, string fromUserName, int firstUserId, string firstUserName, int sourceId, int type, string title, string content, DateTime sharedDate);

        bool DeleteShared(int id);

        /// <summary>The shares made by the user's confirmed friends, newest first (SharedDate), paged by startIndex and count.</summary>
        List<Shared> GetFriendShareds(int userId, int startIndex, int count);

        /// <summary>Counts exactly the shares GetFriendShareds lists for the user.</summary>
        int GetFriendSharedsCount(int userId);

        /// <summary>How many times the source item was shared: the shares with this SourceId and Type.</summary>
        int GetSharedCount(int sourceId, int type);

        Shared GetSharedInfo(int shareId);

        /// <summary>The shares made by the user (FromUserId), newest first (SharedDate), paged by startIndex and count.</summary>
        List<Shared> GetUserShareds(int userId, int startIndex, int count);

        /// <summary>Counts exactly the shares GetUserShareds lists for the user.</summary>
        int GetUserSharedsCount(int userId);
    }
}
