using System;
using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    public class ServerNewsRepository : Repository, IServerNewsRepository
    {
        public void DelAll(List<int> tagIdList)
        {
            throw new NotImplementedException();
        }

        public bool Delete(int serverNewsID)
        {
            throw new NotImplementedException();
        }

        public List<int> GetIDsByBlogIDAndTagType(int cid, int tagType)
        {
            throw new NotImplementedException();
        }

        public int GetServerNewsCount(int tagID, int serverId, DateTime startDate, DateTime endDate)
        {
            throw new NotImplementedException();
        }

        public int GetServerNewsCountByTagName(string tagName, int serverId, DateTime startDate, DateTime endDate)
        {
            throw new NotImplementedException();
        }

        public List<ServerNews> GetServerNewsList(int tagID, int serverId, DateTime startDate, DateTime endDate, int startIndex, int count)
        {
            throw new NotImplementedException();
        }

        public List<ServerNews> GetServerNewsListByTagName(string tagName, int serverId, DateTime startDate, DateTime endDate, int startIndex, int count)
        {
            throw new NotImplementedException();
        }

        public List<ServerNews> GetTagIDByBlogID(int blogID, int tagType)
        {
            throw new NotImplementedException();
        }
    }
}
