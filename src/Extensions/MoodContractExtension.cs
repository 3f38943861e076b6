/*
 * Converts a stored user status record into a mood contract by copying its ID, content, update
 * time and user ID field by field.
 */
using RenneDor.Dornevik.BusinessObjects;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.BusinessServices.Extensions
{
    public static class MoodContractExtension
    {
        public static MoodContract ToMoodContract(this UserStatus mood)
        {
            return new MoodContract
            {
                ID = mood.ID,
                Content = mood.Content,
                UpdateTime = mood.UpdateTime,
                UserId = mood.UserId
            };
        }
    }
}
