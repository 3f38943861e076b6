/*
 * Checks that ConvertToMatchKeysList turns one account into one match key with its ID, role name
 * and online flag. The key also gets a lowercase code in which each Chinese character of "剑侠Li2"
 * becomes one letter while Latin letters and digits are kept, giving "jxli2".
 */
using System.Collections.Generic;
using RenneDor.Dornevik.BusinessObjects;
using RenneDor.Dornevik.BusinessServices;
using Xunit;

namespace RenneDor.Dornevik.Tests
{
    public class MatchKeysTests
    {
        [Fact]
        public void RoleNameGetsItsLowerCasePinyinCode()
        {
            var accounts = new List<AccountContract>
                {
                    new AccountContract { ID = 3, RoleName = "剑侠Li2", IsOnline = true }
                };

            var keys = accounts.ConvertToMatchKeysList();

            Assert.Single(keys);
            Assert.Equal(3, keys[0].UserID);
            Assert.Equal("剑侠Li2", keys[0].RoleName);
            Assert.Equal("jxli2", keys[0].PyCode);
            Assert.True(keys[0].IsOnline);
        }
    }
}
