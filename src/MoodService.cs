/*
 * Pages a user's moods and attaches to each one the comments stored under the UserStatus type,
 * using the comment lookup inherited from CommentableService.
 */
namespace RenneDor.Dornevik.BusinessServices
{
	using System.Collections.Generic;
	using RenneDor.Dornevik.DataEntities;
	using RenneDor.Dornevik.DataProvider;
	using RenneDor.Dornevik.DataProvider.Enumeration;
	using RenneDor.Dornevik.BusinessObjects.Enumeration;
	using RenneDor.Dornevik.BusinessObjects;
  using RenneDor.Dornevik.BusinessServices.Extensions;

	public class MoodService : CommentableService
	{
		private readonly IMoodRepository moodRepository;

		public MoodService(
			IMoodRepository moodRepository,
			ICommentRepository commentRepository)
			: base(commentRepository)
		{
			this.moodRepository = moodRepository;
		}

		public List<MoodContract> GetAllByUserId(int userId, int startIndex, int count)
		{
			List<MoodContract> list = this.moodRepository.GetAllByUserId(userId, startIndex, count).ConvertAll(s => s.ToMoodContract());

			foreach (MoodContract mood in list)
			{
				// Makes one comment query per mood on the page, so a page of 20 moods causes 20
				// extra repository calls.
				mood.AddComments(FindComments(mood.ID, CommentType.UserStatus));
			}
			
			return list;
		}

		public int GetAllByUserIdCount(int userId)
		{
			// Returns the user's total mood count, used for paging alongside GetAllByUserId.
			return this.moodRepository.GetAllByUserIdCount(userId);
		}

		public void DeleteUserStatus(int moodId)
		{
			this.moodRepository.DeleteUserStatus(moodId);
		}
	}
}
