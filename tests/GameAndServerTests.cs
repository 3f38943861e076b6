/*
 * Tests GameService, ServerService and GameAreaService against the database through the GuildTest
 * helpers NewGame, NewServer, NewGuild and Unique. Names are made unique so that searches and
 * filters only see rows from the current test, even though other tests share the tables. Expected
 * orders come from rank, name, insertion order or the order of the orgs passed in. The checks
 * cover lookup, sorting, paging, index codes, per-user and per-guild games, and servers by game,
 * area and guild.
 */
using System.Collections.Generic;
using System.Linq;
using RenneDor.Dornevik.BusinessServices;
using RenneDor.Dornevik.DataEntities;
using RenneDor.Dornevik.DataProvider.Enumeration;
using Xunit;

namespace RenneDor.Dornevik.Tests
{
    public class GameAndServerTests : GuildTest
    {
        public GameAndServerTests(ServicesFixture fixture) : base(fixture) { }

        [Fact]
        public void GamesAreFoundSortedPagedAndIndexed()
        {
            // The unique tag lets name searches match only the three games made here.
            var tag = Unique("g");
            var b = NewGame(tag + "b", 1);
            var c = NewGame(tag + "c", 2);
            // Inserted in the order b, c, a with ranks 1, 2, 3, so the rank order (b, c, a) and
            // the name order (a, b, c) differ from each other and from creation order.
            var a = NewGame(tag + "a", 3);
            var wowName = Unique("魔兽");
            var wow = NewGame(wowName);
            var games = Get<GameService>();

            Assert.Equal(tag + "a", games.GetGameByGameId(a).GameName);
            Assert.Null(games.GetGameByGameId(-1));
            Assert.Equal(new[] { b, c, a }, games.GetGamesByName(tag, Sort.Rank, 0, 10).Select(g => g.ID));
            Assert.Equal(new[] { a, b, c }, games.GetGamesByName(tag, Sort.Name, 0, 10).Select(g => g.ID));
            // Skip 1, take 1 in name order gives b.
            Assert.Equal(new[] { b }, games.GetGamesByName(tag, Sort.Name, 1, 1).Select(g => g.ID));
            Assert.Equal(3, games.GetGamesCountByName(tag));
            Assert.Equal(new[] { a, b, c }, games.GetAllGames(Sort.Name, 0, 1000).Where(g => g.GameName.StartsWith(tag)).Select(g => g.ID));
            // A null name counts every game.
            Assert.Equal(games.GetGamesCountByName(null), games.GetAllGames(Sort.Rank, 0, 1000).Count);
            var all = games.GetAllGames();
            // The parameterless GetAllGames prefixes each name with its index code and "-"; the
            // test expects "M" for the 魔兽 name and "G" for the tag that starts with "g".
            Assert.Contains(all, g => g.ID == wow && g.GameName == "M-" + wowName);
            Assert.Contains(all, g => g.ID == a && g.GameName == "G-" + tag + "a");
            Assert.Contains(games.GetGameByIndexCode("M"), g => g.ID == wow);
            Assert.DoesNotContain(games.GetGameByIndexCode("G"), g => g.ID == wow);
            Assert.Equal(all.Select(g => g.ID), games.SelectGameAllInfo().Select(g => g.ID));
            // The top game is the one with the lowest ID.
            Assert.Equal(all.Min(g => g.ID), games.GetTop1GameInfo().ID);
            Assert.Equal(tag + "c", games.GetGame(c).Name);
        }

        [Fact]
        public void UsersAndGuildsHaveTheirGames()
        {
            var name = Unique("剑灵");
            var game = NewGame(name);
            var server = NewServer(game, Unique("一服"));
            var account = SignIn(NewUser("玩家"));
            var games = Get<GameService>();

            var map = games.AddGameForUser(games.GetGameByGameId(game), account);

            var mine = Assert.Single(games.GetAllGamesByUserId(account.ID));
            // The icon is expected to be the game name plus ".png".
            Assert.Equal(new object[] { map.ID, game, name, name + ".png" }, new object[] { mine.UserGameId, mine.ID, mine.GameName, mine.GameIcon });
            games.DeleteGameForUser(map.ID);
            Assert.Empty(games.GetAllGamesByUserId(account.ID));

            var org = NewGuild(Unique("公会"), game, server);
            // The guild's game comes from the game passed to NewGuild.
            var orgGame = Assert.Single(games.GetGamesByOrgId(org.ID));
            Assert.Equal(game, orgGame.ID);
            Assert.Equal(name, orgGame.GameName);
        }

        [Fact]
        public void ServersAreFoundByGameAreaAndGuild()
        {
            var game = NewGame(Unique("传奇"));
            // Areas are inserted directly, using SQL RETURNING to get their IDs.
            var area1 = Sql<int>("insert into GameArea (GameId, Name) values (@game, @name) returning ID", new { game, name = "电信" }).Single();
            var area2 = Sql<int>("insert into GameArea (GameId, Name) values (@game, @name) returning ID", new { game, name = "网通" }).Single();
            var s1 = NewServer(game, Unique("s"), area1);
            var s2 = NewServer(game, Unique("s"), area2);
            // s1 and s3 are in the first area and s2 in the second, so area filtering can be told
            // apart from ordering.
            var s3 = NewServer(game, Unique("s"), area1);
            SignIn(NewUser("会长"));
            var onS2 = NewGuild(Unique("会"), game, s2);
            var onS1 = NewGuild(Unique("会"), game, s1);
            var servers = Get<ServerService>();
            var games = Get<GameService>();

            Assert.Equal(new[] { "电信", "网通" }, Get<GameAreaService>().GetGameAreabyGameId(game).Select(a => a.Name));
            // Servers come back in creation order.
            Assert.Equal(new[] { s1, s2, s3 }, servers.GetServersByGameId(game).Select(s => s.ID));
            Assert.Equal(new[] { s1, s2, s3 }, servers.GetServerInfo(game).Select(s => s.ID));
            Assert.Equal(new[] { s1, s3 }, servers.GetServersByAreaId(area1).Select(s => s.ID));
            // Superset because the table also holds servers from other tests.
            Assert.Superset(new HashSet<int> { s1, s2, s3 }, new HashSet<int>(servers.GetServerInfo().Select(s => s.ID)));
            // Results follow the order of the orgs passed in, s2's guild first.
            Assert.Equal(new[] { s2, s1 }, servers.GetServerByOrg(new List<Org> { new Org { ID = onS2.ID }, new Org { ID = onS1.ID } }).Select(s => s.ID));
            Assert.Equal(new[] { s1, s2, s3 }, games.GetServerInfo(game).Select(s => s.ID));
            // GetServerInfo2 filters by area name instead of area id.
            Assert.Equal(new[] { s2 }, games.GetServerInfo2(game, "网通").Select(s => s.ID));
            Assert.Equal(servers.GetServerInfo().Select(s => s.ID), games.GetServerInfo().Select(s => s.ID));
            // The top server for a game is the first one created, s1.
            Assert.Equal(s1, games.GetTop1Server(game).ID);
            Assert.Equal(game, games.GetServer(s3).GameId);
        }
    }
}
