using System;
using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    /// <summary>
    /// 服务器资讯（ServerNews：按服务器和标签归类的博客）的数据访问
    /// </summary>
    public interface IServerNewsRepository
    {
        /// <summary>Deletes the ServerNews rows with these ids.</summary>
        void DelAll(List<int> tagIdList);

        bool Delete(int serverNewsID);

        /// <summary>The ids of the ServerNews rows of this blog (cID = cid) and this TagType.</summary>
        List<int> GetIDsByBlogIDAndTagType(int cid, int tagType);

        /// <summary>Counts exactly the rows GetServerNewsList selects for tagID, serverId and the date window.</summary>
        int GetServerNewsCount(int tagID, int serverId, DateTime startDate, DateTime endDate);

        /// <summary>Counts exactly the rows GetServerNewsListByTagName selects for tagName, serverId and the date window.</summary>
        int GetServerNewsCountByTagName(string tagName, int serverId, DateTime startDate, DateTime endDate);

        /// <summary>The ServerNews rows of the server (ServerID) with this TagID whose UpdateDate lies between startDate and endDate, newest first, paged by startIndex and count.</summary>
        List<ServerNews> GetServerNewsList(int tagID, int serverId, DateTime startDate, DateTime endDate, int startIndex, int count);

        /// <summary>The ServerNews rows of the server (ServerID) whose tag (TagID) has this name and whose UpdateDate lies between startDate and endDate, newest first, paged by startIndex and count.</summary>
        List<ServerNews> GetServerNewsListByTagName(string tagName, int serverId, DateTime startDate, DateTime endDate, int startIndex, int count);

        /// <summary>The ServerNews rows of this blog (cID = blogID) and this TagType; each row's TagID names one tag of the blog.</summary>
        List<ServerNews> GetTagIDByBlogID(int blogID, int tagType);
    }
}
