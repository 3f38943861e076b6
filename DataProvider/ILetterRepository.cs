using System.Collections.Generic;
using RenneDor.Dornevik.BusinessObjects.Enumeration;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    /// <summary>
    /// 站内信 (Letter) 数据访问。A user's inbox holds letters with ToID = user, the outbox those with FromID = user; lists are newest first (sendDate).
    /// </summary>
    public interface ILetterRepository
    {
        void SendLetter(List<Letter> letters);

        int GetTotalLetterCount(int userId, LetterBoxType boxType);

        /// <summary>Number of unread (isNew) letters the user received.</summary>
        int GetNewLetterCount(int userId);

        List<Letter> GetLetter(int userId, LetterBoxType boxType, int startIndex, int count);

        List<Letter> GetLetter(int userId, LetterBoxType boxType);

        void DeleteLetter(int[] letterIds);

        /// <summary>Sets the read state (isNew) of the letters with these ids from readState (a ReadState number).</summary>
        void ChangeLetterState(int[] letterIds, int readState);
    }
}
