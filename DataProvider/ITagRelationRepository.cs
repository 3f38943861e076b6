using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    /// <summary>
    /// 标签关系（TagRelation：标签与被标记对象）的数据访问
    /// </summary>
    public interface ITagRelationRepository
    {
        /// <summary>Stores every relation (TagID, TagableID, TagType, UpdateTime); true when all were inserted.</summary>
        bool AddTagRelations(List<TagRelation> relations);

        /// <summary>Deletes every relation of the tagged object (TagableID = tagableId), whatever its type.</summary>
        void DeleteTagRelationByAbleId(int tagableId);

        /// <summary>Deletes the relations of the tagged object (TagableID = tagableId) of this TagType.</summary>
        void DeleteTagRelationById(int tagableId, int tagType);

        /// <summary>Every relation of the tagged object, whatever its type, each with its Tag filled, ordered by id.</summary>
        List<TagRelation> GetAllTagRelation(int tagableId);

        /// <summary>The relations of the tagged object of this TagType, each with its Tag filled, ordered by id.</summary>
        List<TagRelation> GetTagRelation(int tagableId, int tagType);

        /// <summary>The id of the relation between this tag and this tagged object of this TagType, or null when there is none.</summary>
        int? IsExistTagRelation(int tagId, int tagableId, int type);

        /// <summary>Points the relation with this id at another tag (TagID = tagId) and sets its UpdateTime to now.</summary>
        void UpdateTagRelation(int tagRelationId, int tagId);

        /// <summary>Sets the UpdateTime of the relation with this id to now.</summary>
        void UpdateTagRelation(int tagRelationId);
    }
}
