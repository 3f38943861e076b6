/*
 * Queries ServerNews rows by tag id or tag name within one server and a date window. Each count
 * method is built from the same filter string as its page method, so a count matches the rows its
 * pages walk through. Other methods delete rows or list them by cID and TagType.
 */
using System;
using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    public class ServerNewsRepository : Repository, IServerNewsRepository
    {
        /// <summary>
        /// Both ends of the date window are inclusive under between.
        /// </summary>
        private const string ByTagId = "from ServerNews n where n.TagID = @tagID and n.ServerID = @serverId and n.UpdateDate between @startDate and @endDate";
        /// <summary>
        /// Matches by the tag's Name through a join, so news under any tag with that name is
        /// included.
        /// </summary>
        private const string ByTagName = "from ServerNews n join Tag t on t.ID = n.TagID where t.Name = @tagName and n.ServerID = @serverId and n.UpdateDate between @startDate and @endDate";
        /// <summary>
        /// Skips startIndex rows and returns at most count; startIndex 20 with count 10 gives the
        /// 21st to 30th newest, with ID breaking ties of equal UpdateDate.
        /// </summary>
        private const string NewestPage = " order by n.UpdateDate desc, n.ID desc offset @startIndex limit @count";

        public void DelAll(List<int> tagIdList)
        {
            // The list's values are matched against ServerNews ID; an empty list deletes nothing.
            Execute("delete from ServerNews where ID = any(@ids)", new { ids = tagIdList.ToArray() });
        }

        public bool Delete(int serverNewsID)
        {
            return Execute("delete from ServerNews where ID = @serverNewsID", new { serverNewsID }) > 0;
        }

        public List<int> GetIDsByBlogIDAndTagType(int cid, int tagType)
        {
            return Query<int>("select ID from ServerNews where cID = @cid and TagType = @tagType order by ID", new { cid, tagType });
        }

        public int GetServerNewsCount(int tagID, int serverId, DateTime startDate, DateTime endDate)
        {
            return Scalar<int>("select count(*) " + ByTagId, new { tagID, serverId, startDate, endDate });
        }

        public int GetServerNewsCountByTagName(string tagName, int serverId, DateTime startDate, DateTime endDate)
        {
            return Scalar<int>("select count(*) " + ByTagName, new { tagName, serverId, startDate, endDate });
        }

        public List<ServerNews> GetServerNewsList(int tagID, int serverId, DateTime startDate, DateTime endDate, int startIndex, int count)
        {
            return Query<ServerNews>("select n.* " + ByTagId + NewestPage, new { tagID, serverId, startDate, endDate, startIndex, count });
        }

        public List<ServerNews> GetServerNewsListByTagName(string tagName, int serverId, DateTime startDate, DateTime endDate, int startIndex, int count)
        {
            return Query<ServerNews>("select n.* " + ByTagName + NewestPage, new { tagName, serverId, startDate, endDate, startIndex, count });
        }

        public List<ServerNews> GetTagIDByBlogID(int blogID, int tagType)
        {
            return Query<ServerNews>("select * from ServerNews where cID = @blogID and TagType = @tagType order by ID", new { blogID, tagType });
        }
    }
}
