using System;

namespace RenneDor.Dornevik.DataProvider
{
    /// <summary>
    /// 博客分类数据访问: rows linking a blog to a category item (CId, CType).
    /// </summary>
    public interface IBlogTypeRepository
    {
        /// <summary>Stores a row linking blogId to item cId of type cType, stamped updateTime.</summary>
        void Add(int blogId, int cId, int cType, DateTime updateTime);

        /// <summary>Deletes the rows of blogId.</summary>
        void Delete(int blogId);
    }
}
