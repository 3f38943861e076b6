/*
 * Keeps the HzPyDictionary of keys with their pinyin initials: AddKey stores a key with initials
 * from HzPyFactory, GetHz finds keys by an initials prefix, and UpdateUsedTimes raises the count
 * that ranks them. UpdateServerKey and UpdateGameKey add the names from the Server and Game
 * tables.
 */
using System.Collections.Generic;
using RenneDor.Dornevik.BusinessObjects.Enumeration;
using RenneDor.Dornevik.Core;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    public class HzPyRepository : Repository, IHzPyRepository
    {
        public List<HzPyDictionary> GetHz(string py, KeyType keyType)
        {
            // py is upper-cased before the prefix match; ties in UsedTimes fall back to Id for a
            // fixed order.
            return Query<HzPyDictionary>("select * from HzPyDictionary where KeyType = @keyType and Py like upper(@py) || '%' order by UsedTimes desc, Id", new { py, keyType = (int)keyType });
        }

        public void AddKey(string hz, KeyType keyType)
        {
            // The not exists guard makes a repeated call for the same Hz and KeyType store
            // nothing.
            Execute("insert into HzPyDictionary (Hz, Py, KeyType) select @hz, @py, @keyType where not exists(select 1 from HzPyDictionary where Hz = @hz and KeyType = @keyType)",
                new { hz, py = HzPyFactory.HzToPy.ConvertToPyCody(hz), keyType = (int)keyType });
        }

        public void UpdateUsedTimes(int keyId)
        {
            Execute("update HzPyDictionary set UsedTimes = UsedTimes + 1 where Id = @keyId", new { keyId });
        }

        public void UpdateServerKey()
        {
            AddKeys("Server");
        }

        public void UpdateGameKey()
        {
            AddKeys("Game");
        }

        /// <summary>
        /// Keys the names in table not yet keyed, as KeyType.Default: the key type that search
        /// gives for games and servers (SearchExtensions.MatchKeyType).
        /// </summary>
        private void AddKeys(string table)
        {
            // table is only ever "Server" or "Game" from this class; empty and already keyed names
            // are skipped, and distinct stores each name once.
            var names = Query<string>("select distinct Name from " + table + " t where Name <> '' and not exists(select 1 from HzPyDictionary where Hz = t.Name and KeyType = @keyType)", new { keyType = (int)KeyType.Default });
            names.ForEach(name => AddKey(name, KeyType.Default));
        }
    }
}
