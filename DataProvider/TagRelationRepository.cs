/*
 * Adds, deletes, updates and reads TagRelation rows that tie a tag to a tagable id and a tag type.
 * Reads join each relation to its Tag.
 */
using System.Collections.Generic;
using System.Linq;
using Dapper;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    public class TagRelationRepository : Repository, ITagRelationRepository
    {
        public bool AddTagRelations(List<TagRelation> relations)
        {
            // Every insert runs, each on its own connection; the result is true only when all of
            // them returned an id above zero.
            return relations.Count(r => Insert(r) > 0) == relations.Count;
        }

        public void DeleteTagRelationByAbleId(int tagableId)
        {
            Execute("delete from TagRelation where TagableID = @tagableId", new { tagableId });
        }

        public void DeleteTagRelationById(int tagableId, int tagType)
        {
            Execute("delete from TagRelation where TagableID = @tagableId and TagType = @tagType", new { tagableId, tagType });
        }

        public List<TagRelation> GetAllTagRelation(int tagableId)
        {
            return Relations("r.TagableID = @tagableId", new { tagableId });
        }

        public List<TagRelation> GetTagRelation(int tagableId, int tagType)
        {
            return Relations("r.TagableID = @tagableId and r.TagType = @tagType", new { tagableId, tagType });
        }

        public int? IsExistTagRelation(int tagId, int tagableId, int type)
        {
            // The matching relation's ID, or null when there is none.
            return Scalar<int?>("select ID from TagRelation where TagID = @tagId and TagableID = @tagableId and TagType = @type", new { tagId, tagableId, type });
        }

        public void UpdateTagRelation(int tagRelationId, int tagId)
        {
            // Moves the relation to another tag and stamps the database's current time.
            Execute("update TagRelation set TagID = @tagId, UpdateTime = now() where ID = @tagRelationId", new { tagRelationId, tagId });
        }

        public void UpdateTagRelation(int tagRelationId)
        {
            // Only refreshes UpdateTime and keeps the tag.
            Execute("update TagRelation set UpdateTime = now() where ID = @tagRelationId", new { tagRelationId });
        }

        /// <summary>The relations that match, each with its Tag filled, ordered by id.</summary>
        private List<TagRelation> Relations(string where, object param)
        {
            using (var db = Open())
            {
                // Dapper's default split on the column named Id hands the second part of each row,
                // starting at the tag's ID, to the Tag. The inner join drops relations whose tag
                // row is gone.
                return db.Query<TagRelation, Tag, TagRelation>("select r.*, t.* from TagRelation r join Tag t on t.ID = r.TagID where " + where + " order by r.ID",
                    (r, t) => { r.Tag = t; return r; }, param).ToList();
            }
        }
    }
}
