/*
 * Exercises guilds end to end through the services. GuildTest adds setup that no service offers,
 * writing games and servers with SQL, and builds signed-in players who hold a role on a server.
 * OrgTests and GuildPageTests then create guilds, members, requests, settings, friendships, blogs,
 * visits and board messages, and check what the services report back. Who is signed in matters
 * throughout: a guild is founded by the account signed in last, so the order of Player calls and
 * each SignIn switch is deliberate. Totals are compared with counts taken earlier, not fixed
 * numbers, because other tests' rows share the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenneDor.Dornevik.BusinessObjects;
using RenneDor.Dornevik.BusinessObjects.Enumeration;
using RenneDor.Dornevik.BusinessServices;
using RenneDor.Dornevik.DataEntities;
using RenneDor.Dornevik.DataProvider.Enumeration;
using Xunit;

namespace RenneDor.Dornevik.Tests
{
    /// <summary>Games, areas and servers (no service creates them) and the players and guilds on them.</summary>
    public abstract class GuildTest : ServiceTest
    {
        protected GuildTest(ServicesFixture fixture) : base(fixture) { }

        protected static int NewGame(string name, int rank = 0)
        {
            // The insert returns the new row's ID, read with Single. The icon file name is built
            // from the game name.
            return Sql<int>("insert into Game (Name, Rank, GameIcon) values (@name, @rank, @icon) returning ID", new { name, rank, icon = name + ".png" }).Single();
        }

        protected static int NewServer(int gameId, string name, int areaId = 0)
        {
            // areaId stays 0 unless the caller picks an area.
            return Sql<int>("insert into Server (Name, GameId, AreaId) values (@name, @gameId, @areaId) returning ID", new { name, gameId, areaId }).Single();
        }

        /// <summary>A new account, signed in, with a game role on the server.</summary>
        protected AccountContract Player(string roleName, int gameId, int serverId)
        {
            // The account is left signed in, so the next guild created or request sent acts as
            // this player until another SignIn.
            var account = SignIn(NewUser(roleName));
            Assert.True(Get<RoleService>().CreateRole(roleName, account.ID, gameId, serverId, null, ""));
            // Returns the context's current user rather than the account from NewUser, and tests
            // read that user's Game and Server.
            return Get<ContextService>().User;
        }

        /// <summary>A new game with one server.</summary>
        protected static (int game, int server) World()
        {
            // Unique names keep each test's game and server apart from those of other tests in the
            // same database.
            var game = NewGame(Unique("游戏"));
            return (game, NewServer(game, Unique("区")));
        }

        /// <summary>A guild founded by the signed-in user.</summary>
        protected OrgContract NewGuild(string name, int gameId, int serverId)
        {
            // Game and server are passed explicitly here, unlike Create in the first test, which
            // takes them from the signed-in player.
            return Get<OrgService>().CreateOrg(name, gameId, serverId, "简介", "http://guild.test");
        }

        protected static int[] Ids(IEnumerable<User> users)
        {
            return users.Select(u => u.ID).ToArray();
        }

        protected IList<FeedContract> Feeds(int userId)
        {
            // Only organization-category feeds are returned, so feeds of other kinds for the same
            // user do not disturb the counts.
            return Get<FeedService>().FindFeeds(userId, FeedCategory.Organization);
        }

        protected List<MessageContract> Requests(int orgId)
        {
            // Join requests addressed to the guild, first page of ten.
            return Get<MessageService>().GetJoinMessage(orgId, 0, 10);
        }
    }

    public class OrgTests : GuildTest
    {
        public OrgTests(ServicesFixture fixture) : base(fixture) { }

        [Fact]
        public void CreatingAGuildStoresItWithPermissionsMapsAndFeed()
        {
            var (game, server) = World();
            var founder = Player("会长", game, server);
            var orgs = Get<OrgService>();
            var name = Unique("铁血");

            // Create takes no game or server. The stored guild gets the founder's game and server,
            // as GameNames and ServerNames show.
            var org = orgs.Create(name, "http://tiexue.test", "我们的公会");

            Assert.True(orgs.Exist(name));
            Assert.False(orgs.Exist(name + "x"));
            var stored = orgs.GetOrgByName(name);
            Assert.Equal(new object[] { org.ID, founder.ID, "我们的公会", "http://tiexue.test" }, new object[] { stored.ID, stored.Creator.ID, stored.Description, stored.orgUrl });
            Assert.Equal(new[] { founder.Game.Name }, stored.GameNames);
            Assert.Equal(new[] { founder.Server.Name }, stored.ServerNames);
            // The founder receives one permission row for each category from 1 to 5, each with
            // access 0, written here as "category:access" pairs.
            Assert.Equal("1:0,2:0,3:0,4:0,5:0", string.Join(",", orgs.GetOrgPdInfo(org.ID).Where(p => p.UserId == founder.ID).Select(p => p.Category + ":" + p.Access)));
            var feed = Assert.Single(Feeds(founder.ID));
            Assert.Equal(new object[] { FeedType.OrgCreate, org.ID }, new object[] { feed.Type, feed.CId });
            Assert.Equal("<a href='/user/?userID=" + founder.ID + "'>会长</a> 创建了公会 <a href='/org/?orgID=" + org.ID + "'>" + name + "</a>", feed.Content);
        }

        [Fact]
        public void JoiningAGuildSendsOneNoticeAndAFeedNamingIt()
        {
            var (game, server) = World();
            var founder = Player("会长", game, server);
            var org = NewGuild(Unique("天策"), game, server);
            var member = Player("新人", game, server);
            var orgs = Get<OrgService>();

            // A second join by the same user returns "had" and adds no second notice.
            Assert.Equal("success", orgs.JoinOrg(member.ID, org.ID, 2, 1));
            Assert.Equal("had", orgs.JoinOrg(member.ID, org.ID, 2, 1));

            // Founding a guild does not make the founder a member: IsUserInOrg is false for him,
            // and Role and GetOrgId both give 0. The member has the role value 2 that was passed
            // to JoinOrg.
            Assert.True(orgs.IsUserInOrg(member.ID, org.ID) && !orgs.IsUserInOrg(founder.ID, org.ID));
            Assert.Equal(new[] { 2, 0, org.ID, 0 }, new[] { orgs.Role(member.ID, org.ID), orgs.Role(founder.ID, org.ID), orgs.GetOrgId(member.ID), orgs.GetOrgId(founder.ID) });
            var notice = Assert.Single(Requests(org.ID));
            Assert.Contains("userID=" + member.ID + "'>新人</a> 申请加入公会", notice.Content);
            var feed = Assert.Single(Feeds(member.ID));
            Assert.Equal(new object[] { FeedType.OrgJoin, org.ID }, new object[] { feed.Type, feed.CId });
            Assert.EndsWith("加入了公会 <a href='/org/?orgID=" + org.ID + "'>" + org.Name + "</a>", feed.Content);

            // Leaving and joining again posts a second join feed but no second notice.
            orgs.DeleteMember(org.ID, member.ID);
            Assert.False(orgs.IsUserInOrg(member.ID, org.ID));
            Assert.Equal("success", orgs.JoinOrg(member.ID, org.ID, 2, 1));
            Assert.Single(Requests(org.ID));
            Assert.Equal(2, Feeds(member.ID).Count);
        }

        [Fact]
        public void MembersAreAddedListedAndAdministratorsFound()
        {
            var (game, server) = World();
            var applicant = Player("申请人", game, server);
            var a = Player("甲", game, server);
            var b = Player("乙", game, server);
            // founder is created last and stays signed in, so the guild below is his.
            var founder = Player("会长", game, server);
            var org = NewGuild(Unique("长安"), game, server);
            var orgs = Get<OrgService>();
            // The founder joins his own guild with role 1, which makes him its only administrator
            // below, and he is listed among the members. The applicant joins with last argument 1
            // and stays unapproved.
            orgs.JoinOrg(founder.ID, org.ID, 1, 2);
            // The request has to come from the applicant's session, and then the founder signs
            // back in for the rest.
            SignIn(applicant);
            orgs.JoinOrg(applicant.ID, org.ID, 2, 1);
            SignIn(founder);

            orgs.AddMembers(org.ID, new List<int> { a.ID, b.ID });

            Assert.Equal(3, orgs.GetMembersCount(org.ID));
            var all = orgs.GetAllMembers(org.ID, 0, 10);
            Assert.Equal(new[] { founder.ID, a.ID, b.ID }, Ids(all));
            Assert.Equal(new[] { "会长", "甲", "乙" }, all.Select(u => u.RoleName));
            Assert.All(all, u => Assert.True(u.JoinOrgTime > DateTime.Today));
            // GetAllMembers takes an offset and a count. Offset 1, count 2 skips the founder and
            // returns a and b; reading the arguments as page 1 of size 2 would have given only b.
            Assert.Equal(new[] { a.ID, b.ID }, Ids(orgs.GetAllMembers(org.ID, 1, 2)));
            // GetMembers leaves out the user whose ID is passed first, here the founder.
            Assert.Equal(new[] { a.ID, b.ID }, Ids(orgs.GetMembers(founder.ID, org.ID, 0, 10)));
            Assert.Equal(new[] { founder.ID, a.ID, b.ID }, orgs.GetUserIdsByOrgId(org.ID));
            Assert.Equal(1, orgs.GetUnapproveMembersCount(org.ID));
            Assert.Equal("申请人", Assert.Single(orgs.GetUnapproveMembers(org.ID, founder.ID, 0, 10)).RoleName);
            // Pending requests are returned for the founder's ID but not for the applicant's.
            Assert.Empty(orgs.GetUnapproveMembers(org.ID, applicant.ID, 0, 10));
            var admin = Assert.Single(orgs.GetAdministratorsByOrgID(org.ID));
            Assert.Equal(new object[] { founder.ID, org.Name }, new object[] { admin.User.ID, admin.Org.Name });
            // b gets a Join-type message from the guild. b's joining is also posted as an
            // OrgThrough feed that other members, such as a, receive.
            var approval = Assert.Single(Get<MessageService>().GetMessage(b, MessageType.Join, 0, 10));
            Assert.Equal(new object[] { org.ID, org.Name + "已经同意你加入工会" }, new object[] { approval.FromId, approval.Content });
            var feed = Assert.Single(Feeds(a.ID), f => f.FromUserID == b.ID);
            Assert.Equal(FeedType.OrgThrough, feed.Type);
            Assert.Equal("<a href='/user/?userID=" + b.ID + "'>乙</a> 加入了公会", feed.Content);
        }

        [Fact]
        public void ApprovingARequestAddsTheMemberWithOneFeedAndOneNotice()
        {
            var (game, server) = World();
            var applicant = Player("申请人", game, server);
            var old = Player("老人", game, server);
            // The founder is created last, so the guild is his. He is not a member, so the member
            // list below holds only old and the applicant.
            var founder = Player("会长", game, server);
            var org = NewGuild(Unique("丐帮"), game, server);
            var orgs = Get<OrgService>();
            orgs.AddMember(org.ID, old.ID);
            SignIn(applicant);
            orgs.JoinOrg(applicant.ID, org.ID, 2, 1);
            SignIn(founder);
            var request = Assert.Single(Requests(org.ID));

            // Approval takes the request message's ID, the applicant and the guild.
            orgs.orgThrough(request.ID, applicant.ID, org.ID);

            Assert.Equal(new[] { old.ID, applicant.ID }, orgs.GetUserIdsByOrgId(org.ID));
            Assert.Equal(0, orgs.GetUnapproveMembersCount(org.ID));
            // The request stays in the guild's list but is no longer marked new.
            Assert.False(Assert.Single(Requests(org.ID)).IsNew);
            Assert.Single(Get<MessageService>().GetMessage(applicant, MessageType.Join, 0, 10));
            Assert.Single(Feeds(old.ID), f => f.FromUserID == applicant.ID);
            // A raw query counts the OrgThrough rows stored with the applicant's UserId, checking
            // that approval writes exactly one.
            Assert.Single(Sql<int>("select ID from Feed where UserId = @ID and Type = @type", new { applicant.ID, type = (int)FeedType.OrgThrough }));
        }

        [Fact]
        public void RemovedMembersLeaveTheGuildAndAreTold()
        {
            var (game, server) = World();
            var a = Player("甲", game, server);
            var b = Player("乙", game, server);
            var c = Player("丙", game, server);
            // The founder is made last, so he founds the guild and is not one of its members.
            Player("会长", game, server);
            var org = NewGuild(Unique("青城"), game, server);
            var orgs = Get<OrgService>();
            orgs.AddMembers(org.ID, new List<int> { a.ID, b.ID, c.ID });

            orgs.DeleteMember(org.ID, c.ID);
            // DeleteMemberFeed runs after c is removed but while a and b remain, so they receive
            // the OrgExit feed. Its CId is the removed user's ID, not the guild's.
            orgs.DeleteMemberFeed(org.ID, c.ID);
            // The list overload removes several members in one call, which leaves the guild with
            // no members.
            orgs.DeleteMember(org.ID, new List<int> { a.ID, b.ID });

            Assert.Equal(0, orgs.GetMembersCount(org.ID));
            Assert.False(orgs.IsUserInOrg(c.ID, org.ID));
            // Removal sends the removed user a Join-type message that names the guild.
            Assert.Equal("你已经被" + org.Name + "退出", Get<MessageService>().GetMessage(c, MessageType.Join, 0, 10).First().Content);
            var feed = Assert.Single(Feeds(a.ID), f => f.Type == FeedType.OrgExit);
            Assert.Equal(c.ID, feed.CId);
            Assert.Equal("<a href='/user/?userID=" + c.ID + "'>丙</a> 退出了公会", feed.Content);
        }

        [Fact]
        public void GuildListsAndCountsFollowTheirSelection()
        {
            var (game, server) = World();
            // The total at the end is compared with this earlier count plus the two guilds created
            // here.
            var before = Get<OrgService>().GetOrgsCount();
            var founder = Player("会长", game, server);
            var prefix = Unique("列表");
            var first = NewGuild(prefix + "一", game, server);
            var second = NewGuild(prefix + "二", game, server);
            var member = Player("成员", game, server);
            var orgs = Get<OrgService>();
            // The member joins only the first guild. The founder created both but is a member of
            // neither.
            orgs.JoinOrg(member.ID, first.ID, 2, 2);

            var joined = Assert.Single(orgs.GetOrgs(Selected.Joined, member, null, 0, 10));
            Assert.Equal(new object[] { first.ID, "会长", member.Server.Name }, new object[] { joined.ID, joined.Creator.RoleName, joined.ServerNames.Single() });
            // Created lists the founder's guilds newest first, while Search and the server listing
            // return them in creation order.
            Assert.Equal(new[] { second.ID, first.ID }, orgs.GetOrgs(Selected.Created, founder, null, 0, 10).Select(o => o.ID));
            Assert.Equal(new[] { first.ID, second.ID }, orgs.GetOrgs(Selected.Search, null, prefix, 0, 10).Select(o => o.ID));
            // As with members, the last two arguments are offset and count: offset 1, count 5
            // returns only the second of the two matches.
            Assert.Equal(new[] { second.ID }, orgs.GetOrgs(Selected.Search, null, prefix, 1, 5).Select(o => o.ID));
            // The expected counts, in order: guilds the member joined, guilds the founder created,
            // matches of the prefix search, the member's guilds by user ID, matches by name, and
            // all guilds.
            Assert.Equal(new[] { 1, 2, 2, 1, 2, before + 2 }, new[] { orgs.GetOrgsCount(Selected.Joined, member, null), orgs.GetOrgsCount(Selected.Created, founder, null),
                orgs.GetOrgsCount(Selected.Search, null, prefix), orgs.GetOrgsCountByUserId(member.ID), orgs.GetOrgsCountByName(prefix), orgs.GetOrgsCount() });
            Assert.Equal(founder.ID, orgs.GetOrgByOrgId(first.ID).Creator.ID);
            Assert.Null(orgs.GetOrgByOrgId(-1));
            Assert.Equal(new[] { first.ID, second.ID }, orgs.GetOrgsByServerId(server, 3).Select(o => o.ID));
            // GetServers returns the servers the member plays on.
            Assert.Equal(new[] { server }, orgs.GetServers(member.ID).Select(s => s.ID));
            Assert.Equal(first.Name, orgs.GetOrgInfo(first.ID).Name);
            Assert.Equal("成员", orgs.GetUsersInfo(member.ID).GameRole.Single().RoleName);
        }

        [Fact]
        public void GuildSettingsAreStored()
        {
            var (game, server) = World();
            var (game2, server2) = World();
            // A third game with no server, bound to the guild later on its own.
            var extraGame = Unique("封神");
            var game3 = NewGame(extraGame);
            SignIn(NewUser("会长"));
            var org = NewGuild(Unique("花果山"), game, server);
            var orgs = Get<OrgService>();

            Assert.Equal("招人中", orgs.SetStatus(org.ID, "招人中"));
            Assert.Equal("周末活动", orgs.SetAnnouncements(org.ID, "周末活动"));
            orgs.UpdateOrgLogo(org.ID, "/logo/1.png");
            var info = orgs.GetOrgInfo(org.ID);
            Assert.Equal(new[] { "招人中", "周末活动", "/logo/1.png" }, new[] { info.Status, info.Announcements, info.Logo });
            // A guild has no contact row until SetContact creates one.
            Assert.Null(orgs.GetOrgContact(org.ID));
            var contact = orgs.SetContact(org.ID, "10001", null, "g@guild.test");
            // A null field is stored as an empty string.
            Assert.Equal("", contact.YY);
            // A second call updates the same row and replaces every field. The earlier QQ and
            // email are therefore cleared to empty by the nulls rather than kept.
            orgs.SetContact(org.ID, null, "yy8", null);
            var saved = orgs.GetOrgContact(org.ID);
            Assert.Equal(contact.ID, saved.ID);
            Assert.Equal(new[] { "", "yy8", "" }, new[] { saved.QQ, saved.YY, saved.Email });
            // SetDesc returns the guild, and a null description is stored as empty.
            Assert.Equal("", orgs.SetDesc(org.ID, null).Description);

            // Besides the description and URL, this call replaces the guild's game and server with
            // game2 and server2, and the first game no longer appears. After it, the five
            // permission rows read 0, 0, 1, 1, 1.
            orgs.UpdateOrgInfo(org.ID, "on", "0", "1", null, "", "新简介", "http://new.test", game2, server2);
            orgs.BindGame(org.ID, game3);
            // Binding the same game twice adds it only once, so GameNames below holds game2 and
            // the extra game, each one time.
            orgs.BindGame(org.ID, game3);

            Assert.Equal(new[] { 0, 0, 1, 1, 1 }, orgs.GetOrgPdInfo(org.ID).Select(p => p.Access));
            var updated = orgs.GetOrgByOrgId(org.ID);
            Assert.Equal(new[] { "新简介", "http://new.test" }, new[] { updated.Description, updated.orgUrl });
            Assert.Equal(new[] { Get<GameService>().GetGame(game2).Name, extraGame }, updated.GameNames);
            Assert.Equal(new[] { Get<GameService>().GetServer(server2).Name }, updated.ServerNames);
        }

        [Fact]
        public void GuildFriendshipsAwaitApproval()
        {
            var (game, server) = World();
            SignIn(NewUser("会长"));
            var org = NewGuild(Unique("甲会"), game, server);
            var asker = NewGuild(Unique("乙会"), game, server);
            var other = NewGuild(Unique("丙会"), game, server);
            var orgs = Get<OrgService>();
            // Before any request, no friendship exists in this direction.
            Assert.False(orgs.Exist(org.ID, asker.ID));

            var request = orgs.AddOrgFriendship(asker.ID, org.ID);
            // Insert writes the row directly rather than through AddOrgFriendship, and returns it
            // with its new ID.
            var inserted = orgs.Insert(new OrgFriendship { OrgId = other.ID, OrgFriendId = org.ID, CreateDate = DateTime.Now });

            Assert.True(request.ID > 0 && inserted.ID > request.ID && !request.IsConfirmed);
            // Exist is checked both ways. An unconfirmed request counts in either direction, but
            // no request links asker and other.
            Assert.True(orgs.Exist(org.ID, asker.ID) && orgs.Exist(asker.ID, org.ID) && !orgs.Exist(asker.ID, other.ID));
            // Pending requests to a guild are listed in the order they were made, and the directly
            // inserted row counts as one of them.
            Assert.Equal(new[] { asker.ID, other.ID }, orgs.GetUnapproveOrgs(org.ID, 0, 10).Select(o => o.ID));
            Assert.Equal(new[] { 2, 0 }, new[] { orgs.GetUnapproveOrgsCount(org.ID), orgs.GetApproveOrgsCount(org.ID) });

            // Once confirmed, the friendship counts as approved for both guilds, while other's
            // request stays pending.
            orgs.ThroughOrgFriendship(org.ID, asker.ID);

            Assert.Equal(new[] { other.ID }, orgs.GetUnapproveOrgs(org.ID, 0, 10).Select(o => o.ID));
            Assert.Equal(new[] { 1, 1, 1, 0 }, new[] { orgs.GetUnapproveOrgsCount(org.ID), orgs.GetApproveOrgsCount(org.ID), orgs.GetApproveOrgsCount(asker.ID), orgs.GetUnapproveOrgsCount(asker.ID) });
        }
    }

    /// <summary>What rests on guilds: their members, blogs, visits and message board.</summary>
    public class GuildPageTests : GuildTest
    {
        public GuildPageTests(ServicesFixture fixture) : base(fixture) { }

        /// <summary>
        /// VisitedType.Org, cast to the CIdType that AddVisitor takes.
        /// </summary>
        private static readonly CIdType OrgVisit = (CIdType)(int)VisitedType.Org;

        [Fact]
        public void AccountsReadAGuildsMembersAndWhoIsOnline()
        {
            var (game, server) = World();
            var a = Player("甲", game, server);
            var b = Player("乙", game, server);
            var applicant = Player("申请人", game, server);
            // The applicant was signed in last, so he founds this guild, then applies to his own
            // guild and stays pending.
            var org = NewGuild(Unique("会"), game, server);
            var orgs = Get<OrgService>();
            orgs.JoinOrg(applicant.ID, org.ID, 2, 1);
            orgs.AddMembers(org.ID, new List<int> { a.ID, b.ID });
            var accounts = Get<AccountService>();

            var members = accounts.GetAccountsByOrgId(org.ID);
            // Only approved members are returned, so the founder who applied is missing.
            Assert.Equal(new[] { a.ID, b.ID }, members.Select(m => m.ID));
            Assert.Equal("甲", members[0].RoleName);
            // a and b count as online; marking b offline drops the count to one.
            Assert.Equal(2, accounts.GetOnlineNumByOrg(org.ID));
            accounts.UpdateOnline(b.ID, false);
            Assert.Equal(1, accounts.GetOnlineNumByOrg(org.ID));
            var stored = Assert.Single(accounts.SlectAllInfo(), o => o.ID == org.ID);
            Assert.Equal(game, stored.OrgGameMaps.Single().Game.ID);
        }

        [Fact]
        public void GuildDetailsShowMemberBlogsWithCommentsAndRecommendationAndFriendGuilds()
        {
            var (game, server) = World();
            // An outsider signs in and writes a blog that must not appear among the guild's blogs.
            Player("路人", game, server);
            Get<BlogService>().AddBlog("外人的文章", "外人", 1, 0);
            var member = Player("成员", game, server);
            var org = NewGuild(Unique("蜀山"), game, server);
            var friend = NewGuild(Unique("昆仑"), game, server);
            var orgs = Get<OrgService>();
            // member was signed in last, so he founded both guilds, and he now also joins the
            // first so that his blogs belong to it.
            orgs.AddMember(org.ID, member.ID);
            // friend asks org for friendship and org confirms it, so friend appears among org's
            // friend guilds.
            orgs.AddOrgFriendship(friend.ID, org.ID);
            orgs.ThroughOrgFriendship(org.ID, friend.ID);
            var blogs = Get<BlogService>();
            var first = blogs.AddBlog("一", "第一篇", 1, 0);
            var second = blogs.AddBlog("二", "第二篇", 1, 0);
            // Other tests may comment on ids of their own that equal these blog ids: count from here.
            var before = blogs.GetBlogByOrgId(org.ID, 0, 5).Select(x => x.CommentCount).ToArray();
            Get<CommentService>().SaveComment(member.ID, member.TrueName, CommentType.Blog, first, "好文", member.RoleName);
            var tags = Get<TagService>();
            // Tagging the second blog with the "热门" tag is what marks it as recommended.
            tags.AddTagRelations(new List<TagRelation> { new TagRelation { TagID = tags.GetTagIdByName("热门").Value, TagableID = second, TagType = (int)TagType.Post, UpdateTime = DateTime.Now } });

            var details = orgs.GetOrgDetails(org.ID);

            Assert.Equal(org.Name, details.Name);
            // Blogs come newest first. Each expected entry joins ID, author role name, comment
            // count and recommended flag, with one comment added to the first blog's earlier
            // count.
            Assert.Equal(new[] { second + "成员" + before[0] + "True", first + "成员" + (before[1] + 1) + "False" }, details.BlogList.Select(x => x.Id + x.Author + x.CommentCount + x.IsRecommend));
            // Offset 1, count 5 skips the newest blog.
            Assert.Equal(new[] { first }, blogs.GetBlogByOrgId(org.ID, 1, 5).Select(x => x.Id));
            Assert.Equal(2, blogs.GetBlogCount(org.ID));
            Assert.Equal(new[] { friend.ID }, details.FriendOrg.Select(o => o.ID));

            // With no hot tag, no blog is recommended.
            Sql<int>("update Tag set Name = '热门-off' where Name = '热门'");
            // The tag row is shared with other tests, so the rename is undone in finally even when
            // the assertion fails.
            try
            {
                Assert.All(blogs.GetBlogByOrgId(org.ID, 0, 5), x => Assert.False(x.IsRecommend));
            }
            finally
            {
                Sql<int>("update Tag set Name = '热门' where Name = '热门-off'");
            }
        }

        [Fact]
        public void HotGuildsAreTheMostVisitedAsGuilds()
        {
            SignIn(NewUser("会长"));
            var (game, server) = World();
            var hot = NewGuild(Unique("热"), game, server);
            var warm = NewGuild(Unique("温"), game, server);
            var visits = Get<VisitedService>();
            for (var i = 0; i < 4; i++)
            {
                // Each round uses a new visitor. In total hot gets four Org visits, while warm
                // gets four Blog visits and two Org visits.
                var visitor = NewUser("访客").ID;
                visits.AddVisitor(visitor, hot.ID, OrgVisit);
                visits.AddVisitor(visitor, warm.ID, (CIdType)(int)VisitedType.Blog);
                if (i < 2) visits.AddVisitor(visitor, warm.ID, OrgVisit);
            }

            // A large limit takes in every guild with visits, other tests' guilds included, so
            // only the relative order is checked.
            var ranked = visits.GetHotOrg(1000).Select(o => o.ID).ToList();

            // Hot must rank above warm. Only Org-type visits count, so hot's four beat warm's two
            // even though warm has six visits in all.
            Assert.InRange(ranked.IndexOf(hot.ID), 0, ranked.IndexOf(warm.ID) - 1);
            // With no argument, GetHotOrg returns the single top guild.
            Assert.Equal(ranked[0], visits.GetHotOrg().ID);
            Assert.Single(visits.GetHotOrg(1));
        }

        [Fact]
        public void GuildMessageBoardShowsCommentsAndTheGuild()
        {
            var (game, server) = World();
            var guest = Player("客人", game, server);
            var founder = Player("会长", game, server);
            var org = NewGuild(Unique("会"), game, server);
            var board = Get<MessageBoardService>();
            // The message is posted on the guild's board with ByWho, so the reply is saved under
            // the WhoMsgBoard comment type.
            var message = board.PublishMessageBoard(guest.ID, org.ID, "你好", MsgBoardType.ByWho);
            Get<CommentService>().SaveComment(founder.ID, founder.TrueName, CommentType.WhoMsgBoard, message.ID, "欢迎", founder.RoleName);

            var shown = Assert.Single(board.GetMessageBoard(org.ID, 0, 10, MsgBoardType.ByWho));

            // On a guild board, OrgCreator is the founder and OrgName is the guild's name.
            Assert.Equal(new object[] { guest.ID, "你好", founder.ID, org.Name }, new object[] { shown.FromUser, shown.Content, shown.OrgCreator, shown.OrgName });
            Assert.Equal("欢迎", Assert.Single(shown.Response).Content);
        }

        [Fact]
        public void ServerNewsShowsItsGuildsWithBlogsOnlineMembersAndVisits()
        {
            var (game, server) = World();
            var member = Player("成员", game, server);
            // member was signed in last, so he founds the guild and then joins it as its one
            // member. His blog and visits follow.
            var org = NewGuild(Unique("会"), game, server);
            Get<OrgService>().AddMember(org.ID, member.ID);
            var blog = Get<BlogService>().AddBlog("正文", "标题", 1, 0);
            Get<VisitedService>().AddVisitor(member.ID, org.ID, OrgVisit);
            // Two visits by the same user count twice, so VisitedCount is 2.
            Get<VisitedService>().AddVisitor(member.ID, org.ID, OrgVisit);

            var shown = Assert.Single(Get<ServerNewsService>().GetOrgsByServerId(server));

            // Expected values: the guild, its single blog, one online member and two visits.
            Assert.Equal(new[] { org.ID, blog, 1, 2 }, new[] { shown.ID, shown.BlogList.Single().Id, shown.onlineNumber, shown.VisitedCount });
        }
    }
}
