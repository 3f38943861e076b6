/*
 * Reads and writes Tag rows with SQL through the Repository base helpers. AddTag upserts by name,
 * so one name always maps to one ID. GetSystemTag runs two queries: it loads the tags that have
 * type-3 relations, then fills each tag's TagRelation list from a second query. The lookups by
 * name, by ID and by news list each run a single statement.
 */
using System.Collections.Generic;
using System.Linq;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    public class TagRepository : Repository, ITagRepository
    {
        public int? AddTag(string tagName)
        {
            // The no-op update on conflict lets returning ID give back the existing row's ID for a
            // name already stored, so adding the same name twice yields the same ID.
            return Scalar<int>("insert into Tag (Name) values (@tagName) on conflict (Name) do update set Name = excluded.Name returning ID", new { tagName });
        }

        public List<Tag> GetSystemTag(int count)
        {
            // Takes the lowest tag IDs first, up to count.
            var tags = Query<Tag>("select * from Tag t where exists(select 1 from TagRelation r where r.TagID = t.ID and r.TagType = 3) order by t.ID limit @count", new { count });
            // Only type-3 relations of the loaded tags are fetched, so no tag picks up relations
            // of another type; with no tags the ids array is empty and any() matches nothing.
            var relations = Query<TagRelation>("select * from TagRelation where TagType = 3 and TagID = any(@ids) order by ID", new { ids = tags.Select(t => t.ID).ToArray() });
            foreach (var tag in tags)
            {
                tag.TagRelation.AddRange(relations.Where(r => r.TagID == tag.ID));
            }
            return tags;
        }

        public Tag GetTagByName(string tagName)
        {
            return Single<Tag>("select * from Tag where Name = @tagName", new { tagName });
        }

        public int? GetTagIdByName(string tagName)
        {
            return Scalar<int?>("select ID from Tag where Name = @tagName", new { tagName });
        }

        public string GetTagNameById(int tagId)
        {
            return Scalar<string>("select Name from Tag where ID = @tagId", new { tagId });
        }

        public List<Tag> GetTagsByNews(List<ServerNews> newsList)
        {
            return Query<Tag>("select * from Tag where ID = any(@ids) order by ID", new { ids = newsList.Select(n => n.TagID).ToArray() });
        }
    }
}
