using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    /// <summary>
    /// 标签（Tag）的数据访问
    /// </summary>
    public interface ITagRepository
    {
        /// <summary>The id of the tag with this name, inserting the tag first when no tag has this name yet.</summary>
        int? AddTag(string tagName);

        /// <summary>The system tags (those with a TagRelation of TagType.System), each with its TagRelation filled, at most count, ordered by id.</summary>
        List<Tag> GetSystemTag(int count);

        Tag GetTagByName(string tagName);

        int? GetTagIdByName(string tagName);

        string GetTagNameById(int tagId);

        /// <summary>The tags whose ID is the TagID of one of these ServerNews rows, each once.</summary>
        List<Tag> GetTagsByNews(List<ServerNews> newsList);
    }
}
