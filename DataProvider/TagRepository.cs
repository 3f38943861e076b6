using System;
using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    public class TagRepository : Repository, ITagRepository
    {
        public int? AddTag(string tagName)
        {
            throw new NotImplementedException();
        }

        public List<Tag> GetSystemTag(int count)
        {
            throw new NotImplementedException();
        }

        public Tag GetTagByName(string tagName)
        {
            throw new NotImplementedException();
        }

        public int? GetTagIdByName(string tagName)
        {
            throw new NotImplementedException();
        }

        public string GetTagNameById(int tagId)
        {
            throw new NotImplementedException();
        }

        public List<Tag> GetTagsByNews(List<ServerNews> newsList)
        {
            throw new NotImplementedException();
        }
    }
}
