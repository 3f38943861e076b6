/*
 * Turns account contracts into UserMatchKeys entries, one per account in input order, carrying ID,
 * role name, online flag and a match code.
 */
using RenneDor.Dornevik.BusinessObjects;
using System.Collections.Generic;
using RenneDor.Dornevik.Core;

namespace RenneDor.Dornevik.BusinessServices
{
    public static class UserMatchKeysContractExtensions
    {
        public static List<UserMatchKeys> ConvertToMatchKeysList(this List<AccountContract> accounts)
        {
            List<UserMatchKeys> list = new List<UserMatchKeys>();
            foreach (var account in accounts)
            {
                // PyCode is HzToPy.ConvertToPyCody of RoleName, forced to lower case.
                var pyMatch = new UserMatchKeys { UserID = account.ID, RoleName = account.RoleName, PyCode = Core.HzPyFactory.HzToPy.ConvertToPyCody(account.RoleName).ToLower(), IsOnline = account.IsOnline};
                list.Add(pyMatch);
            }
            return list;
        }
    }
}
