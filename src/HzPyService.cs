/*
 * Looks up and maintains keyword entries through the repository and formats the matches for a py
 * value as one comma-separated string.
 */
namespace RenneDor.Dornevik.BusinessServices
{
    using RenneDor.Dornevik.DataEntities;
    using RenneDor.Dornevik.DataProvider;
    using RenneDor.Dornevik.BusinessObjects.Enumeration;

    public class HzPyService
    {
        private readonly IHzPyRepository hzPyRepository;

        /// <summary>
        /// Leaves hzPyRepository null, and every method here calls it.
        /// </summary>
        public HzPyService()
        {
            
        }

        public HzPyService(IHzPyRepository hzPyDictionaryRepository)
        {
            this.hzPyRepository = hzPyDictionaryRepository;
        }

        public string MatchKeyword(string py, KeyType keyType)
        {
            string key = "";
            foreach (HzPyDictionary keyworld in hzPyRepository.GetHz(py, keyType))
            {
                // Each match appends "id#Hz,", so entries (3, "A") and (7, "B") build "3#A,7#B,"
                // before trimming.
                key += keyworld.Id + "#" + keyworld.Hz + ",";
            }
            // TrimEnd drops the final comma, so the example gives "3#A,7#B", and no matches yield
            // an empty string.
            return key.TrimEnd(',').Trim();
        }

        public void AddKey(string hz, KeyType keyType)
        {
            hzPyRepository.AddKey(hz, keyType);
        }

        public void UpdateUsedTimes(int keyId)
        {
            hzPyRepository.UpdateUsedTimes(keyId);
        }

        public void UpdateServerKey()
        {
            hzPyRepository.UpdateServerKey();
        }

        public void UpdateGameKey()
        {
            hzPyRepository.UpdateGameKey();
        }
    }
}
