using System;
using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    public class TagRelationRepository : Repository, ITagRelationRepository
    {
        public bool AddTagRelations(List<TagRelation> relations)
        {
            throw new NotImplementedException();
        }

        public void DeleteTagRelationByAbleId(int tagableId)
        {
            throw new NotImplementedException();
        }

        public void DeleteTagRelationById(int tagableId, int tagType)
        {
            throw new NotImplementedException();
        }

        public List<TagRelation> GetAllTagRelation(int tagableId)
        {
            throw new NotImplementedException();
        }

        public List<TagRelation> GetTagRelation(int tagableId, int tagType)
        {
            throw new NotImplementedException();
        }

        public int? IsExistTagRelation(int tagId, int tagableId, int type)
        {
            throw new NotImplementedException();
        }

        public void UpdateTagRelation(int tagRelationId, int tagId)
        {
            throw new NotImplementedException();
        }

        public void UpdateTagRelation(int tagRelationId)
        {
            throw new NotImplementedException();
        }
    }
}
