/*
 * Stores a suggestion and returns its new database id as text.
 */
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    public class SuggestRepository : Repository, ISuggestRepository
    {
        public string AddSuggestion(int userId, string contents)
        {
            // Insert returns the id the database assigned.
            return Insert(new Suggestion { UserId = userId, Contents = contents }).ToString();
        }
    }
}
