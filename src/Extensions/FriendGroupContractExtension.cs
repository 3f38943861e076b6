/*
 * Copies a friend-group contract's ID, name and user id into a new FriendGroup entity.
 */
using RenneDor.Dornevik.BusinessObjects;
using RenneDor.Dornevik.Core.Validations;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.BusinessServices.Extensions
{
    public static class FriendGroupContractExtension
    {
        public static FriendGroup ConvertToEntity(this FriendGroupContract contract)
        {
            // The contract goes to the null check before any of its properties is read.
            ValidationUtility.IsNullValidate(contract);
            var friendGroup = new FriendGroup
                                  {
                                      ID = contract.ID,
                                      GroupName = contract.GroupName,
                                      UserId = contract.UserID
                                  };
            return friendGroup;
        }
    }
}
