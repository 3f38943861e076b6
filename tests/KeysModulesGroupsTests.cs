/*
 * Covers four small services: HzPyService pinyin keyword keys, ModuleService, SuggestionService
 * and FriendGroupService. Keyword matching is checked through the string MatchKeyword returns,
 * comma-separated "id#keyword" entries, including ordering by use and type filtering. The other
 * tests insert rows with SQL or through the service and read them back.
 */
using System;
using System.Linq;
using RenneDor.Dornevik.BusinessObjects;
using RenneDor.Dornevik.BusinessObjects.Enumeration;
using RenneDor.Dornevik.BusinessServices;
using Xunit;

namespace RenneDor.Dornevik.Tests
{
    public class KeysModulesGroupsTests : ServiceTest
    {
        public KeysModulesGroupsTests(ServicesFixture fixture) : base(fixture) { }

        [Fact]
        public void PinyinKeysMatchByInitialsAndUse()
        {
            var keys = Get<HzPyService>();
            // A random six-digit number makes the keywords unique across runs.
            var n = new Random().Next(100000, 999999).ToString();
            keys.AddKey("魔兽" + n + "世界", KeyType.Album);
            keys.AddKey("魔兽" + n, KeyType.Album);
            keys.AddKey("魔兽" + n, KeyType.Album);
            // The same text as a Blog key must not show up in the Album matches.
            keys.AddKey("魔兽" + n + "世界", KeyType.Blog);

            // Each entry splits into [0] id and [1] keyword.
            var matches = keys.MatchKeyword("ms" + n, KeyType.Album).Split(',').Select(k => k.Split('#')).ToList();
            Assert.Equal(new[] { "魔兽" + n + "世界", "魔兽" + n }, matches.Select(k => k[1]));
            // Matching ignores case, and the extra initial "S" narrows the result to the longer
            // key, so no comma appears.
            Assert.Equal("魔兽" + n + "世界", keys.MatchKeyword("MS" + n + "S", KeyType.Album).Split('#')[1]);
            // After one use, the shorter key moves ahead of the longer one.
            keys.UpdateUsedTimes(int.Parse(matches[1][0]));
            Assert.StartsWith(matches[1][0] + "#魔兽" + n + ",", keys.MatchKeyword("ms" + n, KeyType.Album));

            // Game and Server rows are inserted directly, so only UpdateGameKey and
            // UpdateServerKey can turn them into keys.
            Sql<int>("insert into Game (Name) values (@game); insert into Server (Name) values (@server)", new { game = "剑侠情缘" + n, server = "电信一区" + n });
            keys.UpdateGameKey();
            keys.UpdateServerKey();
            keys.UpdateGameKey();
            Assert.EndsWith("#剑侠情缘" + n, keys.MatchKeyword("jxqy" + n, KeyType.Default));
            Assert.EndsWith("#电信一区" + n, keys.MatchKeyword("dxyq" + n, KeyType.Default));
            // Keys built from game and server names are of the Default type and are not returned
            // for Album.
            Assert.Equal("", keys.MatchKeyword("jxqy" + n, KeyType.Album));
        }

        [Fact]
        public void ModulesAreListedAndAddedForAUser()
        {
            var modules = Get<ModuleService>();
            var user = NewUser();
            var first = Sql<int>("insert into Module (Name, Type, EntryPoint) values ('相册', 1, '/album') returning ID").Single();
            var second = Sql<int>("insert into Module (Name, Type, EntryPoint) values ('博客', 2, '/blog') returning ID").Single();

            Assert.Equal("/album", modules.GetModuleByModuleId(first).EntryPoint);
            var all = modules.GetAllModules().Select(m => m.ID).ToList();
            // The first module is listed before the second.
            Assert.True(all.IndexOf(first) >= 0 && all.IndexOf(first) < all.IndexOf(second));
            Assert.Empty(modules.GetModulesByUserId(user.ID));
            // Only the module's ID is set on the contract passed in.
            modules.AddModuleForUser(new ModuleContract { ID = second }, user);
            Assert.Equal("博客", Assert.Single(modules.GetModulesByUserId(user.ID)).Name);
        }

        [Fact]
        public void SuggestionsAreStoredForVisitorsAndUsers()
        {
            var suggestions = Get<SuggestionService>();
            // AddSuggestion returns the new row's ID as a string.
            var anonymous = int.Parse(suggestions.AddSuggestion("匿名建议"));
            SignIn(NewUser());
            var signed = int.Parse(suggestions.AddSuggestion("会员建议"));

            // With no one signed in, the stored UserId is -1; `||` concatenates the two columns in
            // SQL.
            Assert.Equal("-1匿名建议", Sql<string>("select UserId || Contents from Suggestion where ID = @anonymous", new { anonymous }).Single());
            Assert.Equal(Get<ContextService>().User.ID + "会员建议", Sql<string>("select UserId || Contents from Suggestion where ID = @signed", new { signed }).Single());
        }

        [Fact]
        public void FriendGroupsAreListedAddedRenamedAndDeleted()
        {
            var groups = Get<FriendGroupService>();
            var user = NewUser();
            groups.InsertGroup(new FriendGroupContract { GroupName = "战友", UserID = user.ID });
            var stored = groups.GetGroupsByUserId(user.ID);
            // The new user already has three groups before the insert, so the inserted one is at
            // index 3.
            Assert.Equal(4, stored.Count);
            groups.UpdateGroup(new FriendGroupContract { ID = stored[3].ID, GroupName = "队友", UserID = user.ID });
            groups.DeleteGroup(stored[0].ID);
            // The first existing group was deleted and the inserted one renamed.
            Assert.Equal(new[] { "同事", "家人", "队友" }, groups.GetGroupsByUserId(user.ID).Select(g => g.GroupName));
        }
    }
}
