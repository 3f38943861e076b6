/*
 * Reads and maintains friend groups, converting between repository entities and
 * FriendGroupContract. Default groups are built from application settings rather than read from
 * storage.
 */
namespace RenneDor.Dornevik.BusinessServices
{
	using System.Collections.Generic;
	using System.Linq;
	using RenneDor.Dornevik.BusinessObjects;
	using RenneDor.Dornevik.BusinessServices.Extensions;
	using RenneDor.Dornevik.Core.Common;
	using RenneDor.Dornevik.DataProvider;

  public class FriendGroupService
  {
		private readonly IFriendGroupRepository friendGroupRepository;

		public FriendGroupService(IFriendGroupRepository friendGroupRepository)
		{
			this.friendGroupRepository = friendGroupRepository;
		}

		/// <summary>
		/// The default group names kept in the DefaultFriendGroups setting.
		/// </summary>
		public List<FriendGroupContract> GetDefaultGroups()
		{
			// Contracts built here carry only GroupName, leaving ID and UserID at their defaults,
			// so they are not yet tied to any stored group or user.
			return AppSettings.DefaultFriendGroups.Select(name => new FriendGroupContract { GroupName = name }).ToList();
		}

		public List<FriendGroupContract> GetGroupsByUserId(int userID)
		{
			// Copies the id, name and owner of each stored group; the entity's UserId becomes the
			// contract's UserID.
			return friendGroupRepository.GetGroupsByUserId(userID).ConvertAll(g => new FriendGroupContract { ID = g.ID, GroupName = g.GroupName, UserID = g.UserId });
		}

		public void InsertGroup(FriendGroupContract group)
		{
			friendGroupRepository.InsertGroup(group.ConvertToEntity());
		}

		public void UpdateGroup(FriendGroupContract group)
		{
			friendGroupRepository.UpdateGroup(group.ConvertToEntity());
		}

		public void DeleteGroup(int id)
		{
			friendGroupRepository.DeleteGroup(id);
		}
	}
}
