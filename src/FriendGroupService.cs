namespace RenneDor.Dornevik.BusinessServices
{
	using System.Collections.Generic;
	using RenneDor.Dornevik.BusinessObjects;

  public class FriendGroupService
  {
		public List<FriendGroupContract> GetDefaultGroups()
		{
			return new List<FriendGroupContract>();
		}

		public List<FriendGroupContract> GetGroupsByUserId(int userID)
		{
			return new List<FriendGroupContract>();
		}

		public void InsertGroup(FriendGroupContract group)
		{
		}

		public void UpdateGroup(FriendGroupContract group)
		{
		}

		public void DeleteGroup(int id)
		{
		}
	}
}
