using System.Collections.Generic;
using RenneDor.Dornevik.BusinessObjects.Enumeration;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    /// <summary>
    /// 汉字拼音关键字字典 (HzPyDictionary) 数据访问: each key (Hz) with its pinyin initials (HzPyFactory.HzToPy.ConvertToPyCody), its KeyType and how often it was used.
    /// </summary>
    public interface IHzPyRepository
    {
        /// <summary>Keys of this KeyType whose pinyin initials start with py, most used first.</summary>
        List<HzPyDictionary> GetHz(string py, KeyType keyType);

        /// <summary>Stores hz with its pinyin initials under this KeyType, unless that key is already stored.</summary>
        void AddKey(string hz, KeyType keyType);

        /// <summary>Adds one to the key's UsedTimes.</summary>
        void UpdateUsedTimes(int keyId);

        /// <summary>Adds a key (KeyType.Default, the type search gives games and servers) for every server name not yet in the dictionary.</summary>
        void UpdateServerKey();

        /// <summary>Adds a key (KeyType.Default) for every game name not yet in the dictionary.</summary>
        void UpdateGameKey();
    }
}
