/*
 * Maps a DataEntities.Blog row onto a BlogContract through an extension method, copying each field
 * one to one with no conversion.
 */
using RenneDor.Dornevik.BusinessObjects;

namespace RenneDor.Dornevik.BusinessServices.Extensions
{
    public static class BlogContractExtension
    {
        /// <summary>
        /// Converts to blogcontract.
        /// </summary>
        /// <param name="blog">The blog.</param>
        /// <returns></returns>
        public static BlogContract ToBlogContract(this DataEntities.Blog blog)
        {
            // Only these nine fields are filled, and any other BlogContract members keep their
            // defaults. A null blog throws NullReferenceException on the first member read,
            // because an extension method accepts a null receiver.
            return new BlogContract
                           {
                               Id = blog.ID,
                               Title = blog.Title,
                               Access = blog.Access,
                               content = blog.Content,
                               PublishDate = blog.PublishDate,
                               ReadCount = blog.ReadCount,
                               UpdateDate = blog.UpdateDate,
                               UserId = blog.UserId,
                               SourceLink = blog.SourceLink
                           };
        }
    }
}
