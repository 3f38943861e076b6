using System;

namespace RenneDor.Dornevik.DataProvider
{
    public class SuggestRepository : Repository, ISuggestRepository
    {
        public string AddSuggestion(int userId, string contents)
        {
            throw new NotImplementedException();
        }
    }
}
