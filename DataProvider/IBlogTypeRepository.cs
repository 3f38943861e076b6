using System;

namespace RenneDor.Dornevik.DataProvider
{
    /// <summary>
    /// 博客分类数据访问: rows linking a blog to a category item (CId, CType).
    /// </summary>
    public interface IBlogTypeRepository
    {
        void Add(int blogId, int cId, int cType, DateTime updateTime);

        void Delete(int blogId);
    }
}
