/*
 * Turns lists of tag-related entities into lists of TagContract, with one overload per source
 * type. Each overload creates a new list and walks the input in order, adding one contract per
 * element. An empty input therefore gives an empty list, and a null input throws at the foreach.
 * The two relation overloads read the tag name through the Tag navigation property, which must be
 * populated.
 */
namespace RenneDor.Dornevik.BusinessServices.Extensions
{
    using System.Collections.Generic;
    using System.Linq;

    using RenneDor.Dornevik.BusinessObjects;
    using RenneDor.Dornevik.DataEntities;

    /// <summary>
    ///     标签扩展类
    /// </summary>
    public static class TagContractExtension
    {
        /// <summary>
        /// 将UserCustomTag数据类转换数据合同
        /// </summary>
        /// <param name="userCustomTag">
        /// UserCustomTag数据
        /// </param>
        /// <returns>
        /// 查询结果
        /// </returns>
        public static List<TagContract> ConvertToTagContract(this List<UserCustomTag> userCustomTag)
        {
            var result = new List<TagContract>();
            foreach (var o in userCustomTag)
            {
                var item = new TagContract();
                // TagId comes from the linked tag, while UserTagRelationId keeps the ID of this
                // user-to-tag row, so each contract carries both the tag and the specific link.
                item.TagId = o.TagID;
                item.TagName = o.Tag.Name;
                item.UserId = o.UserID;
                item.UserTagRelationId = o.ID;
                result.Add(item);
            }

            return result;
        }

        /// <summary>
        /// 将TagRelation数据类转换数据合同
        /// </summary>
        /// <param name="tagRelation">
        /// TagRelation数据
        /// </param>
        /// <returns>
        /// 查询结果
        /// </returns>
        public static List<TagContract> ConvertToTagContract(this List<TagRelation> tagRelation)
        {
            var result = new List<TagContract>();
            foreach (var o in tagRelation)
            {
                var item = new TagContract();
                item.TagId = o.TagID;
                item.TagName = o.Tag.Name;
                // TagableId and TagType are copied unchanged from the relation, and
                // DocTagRelationId gets the relation row's own ID, kept apart from TagId.
                item.TagableId = o.TagableID;
                item.TagType = o.TagType;
                item.UpdateTime = o.UpdateTime;
                item.DocTagRelationId = o.ID;
                result.Add(item);
            }

            return result;
        }

        /// <summary>
        ///     查询标签的扩展
        /// </summary>
        /// <param name="tags">
        ///     查询结果
        /// </param>
        /// <returns>
        ///     转换后的结果
        /// </returns>
        public static List<TagContract> ConvertToTagContract(this List<Tag> tags)
        {
            var result = new List<TagContract>();
            foreach (var o in tags)
            {
                var item = new TagContract();
                item.TagId = o.ID;
                item.TagName = o.Name;
                // A tag may have several relations, but only the first relation's TagType is used,
                // and a tag with none gets the default value of that type. For example, relations
                // with types A then B yield A.
                item.TagType = o.TagRelation.Select(t => t.TagType).FirstOrDefault();
                result.Add(item);
            }

            return result;
        }
    }
}
