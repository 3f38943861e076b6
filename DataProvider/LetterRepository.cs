using System;
using System.Collections.Generic;
using RenneDor.Dornevik.BusinessObjects.Enumeration;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    public class LetterRepository : Repository, ILetterRepository
    {
        public void SendLetter(List<Letter> letters)
        {
            throw new NotImplementedException();
        }

        public int GetTotalLetterCount(int userId, LetterBoxType boxType)
        {
            throw new NotImplementedException();
        }

        public int GetNewLetterCount(int userId)
        {
            throw new NotImplementedException();
        }

        public List<Letter> GetLetter(int userId, LetterBoxType boxType, int startIndex, int count)
        {
            throw new NotImplementedException();
        }

        public List<Letter> GetLetter(int userId, LetterBoxType boxType)
        {
            throw new NotImplementedException();
        }

        public void DeleteLetter(int[] letterIds)
        {
            throw new NotImplementedException();
        }

        public void ChangeLetterState(int[] letterIds, int readState)
        {
            throw new NotImplementedException();
        }
    }
}
