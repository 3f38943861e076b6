using System.Collections.Generic;
using RenneDor.Dornevik.BusinessObjects;
using RenneDor.Dornevik.BusinessObjects.Enumeration;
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

        [Fact]
        public void DefaultTagFollowsTheContent()
        {
            var service = new TagService();
            string name;
            TagType type;

            service.GetDefaultTag("<img src='/a.jpg'/><embed src='/b.swf'/>", out name, out type);
            Assert.Equal("图片,", name);
            Assert.Equal(TagType.Image, type);

            service.GetDefaultTag("<embed src='/b.swf'/>", out name, out type);
            Assert.Equal("视频,", name);
            Assert.Equal(TagType.Video, type);

            service.GetDefaultTag("plain news", out name, out type);
            Assert.Equal("新闻,", name);
            Assert.Equal(TagType.News, type);
        }
    }
}
