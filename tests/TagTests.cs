/*
 * Tests for TagService. They cover tagging items and linking tags to items by typed relations, the
 * news tags of a blog, a user's custom tags, and lookups by name, by ID and in system-tag order.
 * Unique names keep each test's tags apart, while adding a name a second time must return the tag
 * that already exists. Several lists are compared in order, so they rely on the service returning
 * tags in the order they were added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenneDor.Dornevik.BusinessObjects.Enumeration;
using RenneDor.Dornevik.BusinessServices;
using RenneDor.Dornevik.DataEntities;
using Xunit;

namespace RenneDor.Dornevik.Tests
{
    public class TagTests : ServiceTest
    {
        public TagTests(ServicesFixture fixture) : base(fixture)
        {
        }

        [Fact]
        public void TagsItemsAndChangesTheirRelations()
        {
            var tags = Get<TagService>();
            var item = Get<BlogService>().AddBlog(NewUser(), "t", "x", 1);
            string gear = Unique("装备"), raid = Unique("副本"), mount = Unique("坐骑");
            // The text is split on commas, and the trailing comma adds no tag; the result is the
            // list of tag IDs.
            var ids = tags.AddTag(gear + "," + raid + ",", item, TagType.Blog);
            // The leading space is ignored and existing names reuse their IDs, so the same two IDs
            // come back.
            Assert.Equal(ids, tags.AddTag(" " + gear + "," + raid, item, TagType.Blog));
            // Empty or null text gives an empty list. So does "a,,b", which returns nothing rather
            // than the IDs of a and b.
            Assert.Empty(tags.AddTag("", item, TagType.Blog));
            Assert.Empty(tags.AddTag(null, item, TagType.Blog));
            Assert.Empty(tags.AddTag("a,,b", item, TagType.Blog));

            Assert.True(tags.AddTagRelations(new List<TagRelation>
            {
                new TagRelation { TagID = ids[0], TagableID = item, TagType = (int)TagType.Blog, UpdateTime = DateTime.Now },
                new TagRelation { TagID = ids[1], TagableID = item, TagType = (int)TagType.Post, UpdateTime = DateTime.Now }
            }));
            // TagType.None lists the item's tags of every relation type.
            var all = tags.GetTag(item, TagType.None);
            Assert.Equal(new[] { gear, raid }, all.Select(t => t.TagName));
            Assert.Equal(new[] { (int)TagType.Blog, (int)TagType.Post }, all.Select(t => t.TagType));
            var blogTag = tags.GetTag(item, TagType.Blog).Single();
            Assert.Equal(Tuple.Create(ids[0], item, all[0].DocTagRelationId), Tuple.Create(blogTag.TagId, blogTag.TagableId, blogTag.DocTagRelationId));
            // IsExistTagRelation returns the relation ID only when tag, item and type all match,
            // and null when only the type differs.
            Assert.Equal(all[1].DocTagRelationId, tags.IsExistTagRelation(ids[1], item, (int)TagType.Post));
            Assert.Null(tags.IsExistTagRelation(ids[1], item, (int)TagType.Blog));

            // The names and relation IDs are comma-separated lists. Two names against one ID
            // return false, while one of each, both with trailing commas, succeed and move the
            // relation to the new tag.
            Assert.False(tags.UpdateTagRelationTag(mount + ",x", blogTag.DocTagRelationId.ToString()));
            Assert.True(tags.UpdateTagRelationTag(mount + ",", blogTag.DocTagRelationId + ","));
            Assert.Equal(mount, tags.GetTag(item, TagType.Blog).Single().TagName);
            var before = tags.GetTag(item, TagType.Post).Single().UpdateTime;
            // UpdateTagRelation moves the relation's UpdateTime later.
            tags.UpdateTagRelation(all[1].DocTagRelationId);
            Assert.True(tags.GetTag(item, TagType.Post).Single().UpdateTime > before);

            // Deleting by item and type removes only the Post relation, and
            // DeleteTagRelationByAbleId then removes the rest.
            tags.DeleteTag(item, TagType.Post);
            Assert.Equal(new[] { mount }, tags.GetTag(item, TagType.None).Select(t => t.TagName));
            tags.DeleteTagRelationByAbleId(item);
            Assert.Empty(tags.GetTag(item, TagType.None));
        }

        [Fact]
        public void ListsAndDeletesTheNewsTagsOfABlog()
        {
            var tags = Get<TagService>();
            var blog = Get<BlogService>().AddBlog(NewUser(), "t", "x", 1);
            var tag = tags.AddTag(Unique("攻略"), blog, TagType.Blog).Single();
            // Two ServerNews rows for the same blog and tag, with TagType 1 and 2.
            var news = Sql<int>("insert into ServerNews (cID, TagID, TagType) values (@blog, @tag, 1), (@blog, @tag, 2) returning ID", new { blog, tag });

            // Only the TagType 1 row is listed, and its news ID comes back as DocTagRelationId.
            var blogTags = tags.GetTagsByBlogID(blog);
            Assert.Equal(Tuple.Create(tag, news[0]), Tuple.Create(blogTags.Single().TagId, blogTags.Single().DocTagRelationId));
            // This overload deletes by news ID. Afterwards the list is empty even though the
            // TagType 2 row was never deleted.
            Assert.True(tags.DeleteTag(news[0]));
            Assert.False(tags.DeleteTag(news[0]));
            Assert.Empty(tags.GetTagsByBlogID(blog));
        }

        [Fact]
        public void KeepsTheCustomTagsOfAUser()
        {
            var user = NewUser();
            var tags = Get<TagService>();
            string diablo = Unique("暗黑"), warcraft = Unique("魔兽"), starcraft = Unique("星际");

            // Empty text adds no custom tag and returns false.
            Assert.False(tags.AddTag("", user.ID));
            Assert.True(tags.AddTag(diablo + "," + warcraft, user.ID));
            var mine = tags.GetTag(user.ID);
            Assert.Equal(new[] { diablo, warcraft }, mine.Select(t => t.TagName));
            Assert.All(mine, t => Assert.Equal(user.ID, t.UserId));

            // Replacing the tag through its relation ID keeps its place in the list.
            Assert.True(tags.UpdateUserCustomTag(starcraft, mine[0].UserTagRelationId.ToString()));
            Assert.Equal(new[] { starcraft, warcraft }, tags.GetTag(user.ID).Select(t => t.TagName));
            // Deleting by user and tag ID returns false once the tag is gone. The overload that
            // takes a relation ID then removes the last one.
            Assert.True(tags.DeleteCusromTag(user.ID, mine[1].TagId));
            Assert.False(tags.DeleteCusromTag(user.ID, mine[1].TagId));
            tags.DeleteCusromTag(mine[0].UserTagRelationId);
            Assert.Empty(tags.GetTag(user.ID));
        }

        [Fact]
        public void FindsTagsByNameAndIdAndTheSystemTags()
        {
            var tags = Get<TagService>();
            // The test adds no tags, so the names it looks up must already be present in the
            // database.
            var hot = tags.GetTag("热门");

            Assert.Equal(hot.ID, tags.GetTagIdByName("热门"));
            Assert.Equal("热门", tags.GetTagNameById(hot.ID));
            // Unknown names and the ID -1 give null rather than throwing.
            Assert.Null(tags.GetTag(Unique("无")));
            Assert.Null(tags.GetTagIdByName(Unique("无")));
            Assert.Null(tags.GetTagNameById(-1));
            // The argument is how many system tags to return, in a fixed order; 2 returns the
            // first two of the four.
            var system = tags.GetSystemTag(4);
            Assert.Equal(new[] { "热门", "图片", "视频", "新闻" }, system.Select(t => t.TagName));
            Assert.All(system, t => Assert.Equal((int)TagType.System, t.TagType));
            Assert.Equal(new[] { "热门", "图片" }, tags.GetSystemTag(2).Select(t => t.TagName));
        }
    }
}
