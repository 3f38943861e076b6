/*
 * Passes blog type additions and deletions straight through to the injected IBlogTypeRepository,
 * adding no checks of its own.
 */
using RenneDor.Dornevik.DataProvider;
using System;

namespace RenneDor.Dornevik.BusinessServices
{
    public class BlogTypeService
    {
        readonly IBlogTypeRepository blogTypeRepository;
        /// <summary>
        /// Leaves blogTypeRepository unset, so Add and Delete can only be called on instances built
        /// with the repository constructor.
        /// </summary>
        public BlogTypeService()
        { }
        public BlogTypeService(IBlogTypeRepository blogTypeRepository)
        {
            this.blogTypeRepository = blogTypeRepository;
        }
        public virtual void Add(int blogId, int CId, int cType, DateTime updateTime)
        {
            blogTypeRepository.Add(blogId, CId, cType, updateTime);
        }
        public virtual void Delete(int blogId)
        {
            blogTypeRepository.Delete(blogId);
        }
    }
}
