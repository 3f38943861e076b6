/*
 * Adds one BlogType row linking a blog to a CId and CType, or deletes every BlogType row of a
 * blog.
 */
using System;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    public class BlogTypeRepository : Repository, IBlogTypeRepository
    {
        public void Add(int blogId, int cId, int cType, DateTime updateTime)
        {
            Insert(new BlogType { BlogId = blogId, CId = cId, CType = cType, UpdateTime = updateTime });
        }

        public void Delete(int blogId)
        {
            Execute("delete from BlogType where BlogId = @blogId", new { blogId });
        }
    }
}
