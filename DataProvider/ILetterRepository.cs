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
        /// <summary>Stores the letters.</summary>
        void SendLetter(List<Letter> letters);

        /// <summary>Number of letters in the user's boxType box.</summary>
        int GetTotalLetterCount(int userId, LetterBoxType boxType);

        /// <summary>Number of unread (isNew) letters the user received.</summary>
        int GetNewLetterCount(int userId);

        /// <summary>Letters in the user's boxType box, newest first, paged by startIndex and count.</summary>
        List<Letter> GetLetter(int userId, LetterBoxType boxType, int startIndex, int count);

        /// <summary>All letters in the user's boxType box, newest first.</summary>
        List<Letter> GetLetter(int userId, LetterBoxType boxType);

        /// <summary>Deletes the letters with these ids.</summary>
        void DeleteLetter(int[] letterIds);

        /// <summary>Sets the read state (isNew) of the letters with these ids from readState (a ReadState number).</summary>
        void ChangeLetterState(int[] letterIds, int readState);
    }
}
