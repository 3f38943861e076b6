using System;

namespace RenneDor.Dornevik.DataProvider
{
    public class BlogTypeRepository : Repository, IBlogTypeRepository
    {
        public void Add(int blogId, int cId, int cType, DateTime updateTime)
        {
            throw new NotImplementedException();
        }

        public void Delete(int blogId)
        {
            throw new NotImplementedException();
        }
    }
}
