/*
 * Stores and reads users' letters, with one inbox (letters to the user) and one outbox (letters
 * from them), picked by the column Owner chooses, plus counts, pages, deletion and read flags on
 * the Letter table.
 */
using System.Collections.Generic;
using RenneDor.Dornevik.BusinessObjects.Enumeration;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    public class LetterRepository : Repository, ILetterRepository
    {
        /// <summary>The column naming the box's owner: the receiver for the inbox, the sender for the outbox.</summary>
        private static string Owner(LetterBoxType boxType)
        {
            // Only one of these two fixed column names is ever spliced into the SQL; any box type
            // other than Outbox reads as the inbox.
            return boxType == LetterBoxType.Outbox ? "FromID" : "ToID";
        }

        public void SendLetter(List<Letter> letters)
        {
            // One insert per letter, in list order; an empty list stores nothing.
            letters.ForEach(letter => Insert(letter));
        }

        public int GetTotalLetterCount(int userId, LetterBoxType boxType)
        {
            return Scalar<int>("select count(*) from Letter where " + Owner(boxType) + " = @userId", new { userId });
        }

        public int GetNewLetterCount(int userId)
        {
            return Scalar<int>("select count(*) from Letter where ToID = @userId and isNew", new { userId });
        }

        public List<Letter> GetLetter(int userId, LetterBoxType boxType, int startIndex, int count)
        {
            // ID desc orders letters sent at the same moment, so consecutive pages keep a fixed
            // order and no letter repeats or drops between them.
            return Query<Letter>("select * from Letter where " + Owner(boxType) + " = @userId order by sendDate desc, ID desc offset @startIndex limit @count", new { userId, startIndex, count });
        }

        public List<Letter> GetLetter(int userId, LetterBoxType boxType)
        {
            return Query<Letter>("select * from Letter where " + Owner(boxType) + " = @userId order by sendDate desc, ID desc", new { userId });
        }

        public void DeleteLetter(int[] letterIds)
        {
            Execute("delete from Letter where ID = any(@letterIds)", new { letterIds });
        }

        public void ChangeLetterState(int[] letterIds, int readState)
        {
            // isNew is true only for ReadState.Unread; any other readState marks the letters read.
            Execute("update Letter set isNew = @isNew where ID = any(@letterIds)", new { letterIds, isNew = readState == (int)ReadState.Unread });
        }
    }
}
