using System;
using System.Collections.Generic;
using RenneDor.Dornevik.BusinessObjects.Enumeration;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    public class HzPyRepository : Repository, IHzPyRepository
    {
        public List<HzPyDictionary> GetHz(string py, KeyType keyType)
        {
            throw new NotImplementedException();
        }

        public void AddKey(string hz, KeyType keyType)
        {
            throw new NotImplementedException();
        }

        public void UpdateUsedTimes(int keyId)
        {
            throw new NotImplementedException();
        }

        public void UpdateServerKey()
        {
            throw new NotImplementedException();
        }

        public void UpdateGameKey()
        {
            throw new NotImplementedException();
        }
    }
}
