/*
 * Tests for the privacy and game-role services, built on ServiceTest so that each test gets
 * services from the shared kernel and starts with its own empty session. The privacy test moves
 * one owner's information category from its initial setting to FRIENDS and then to SELF. After
 * each UpdateAuth it checks what a stranger, a friend and the owner may see, both as the yes/no
 * answer from GetAccessPopedom and as the level from GetAuthorizeAccessOfIndex. The role test
 * inserts game and server rows directly, then creates, rewrites and updates one user's role,
 * checking the stored rows and the signed-in session after each step.
 */
using System.Linq;
using RenneDor.Dornevik.BusinessObjects.Enumeration;
using RenneDor.Dornevik.BusinessServices;
using Xunit;

namespace RenneDor.Dornevik.Tests
{
    public class PrivacyAndRoleTests : ServiceTest
    {
        public PrivacyAndRoleTests(ServicesFixture fixture) : base(fixture) { }

        [Fact]
        public void PrivacySettingsDecideWhoSeesTheProfile()
        {
            var auth = Get<AuthorizeService>();
            // The owner is signed in. The AddFriend then Through pair is how these tests make two
            // users friends, and the friend checks below depend on it.
            var owner = SignIn(NewUser());
            var friend = NewUser();
            var stranger = NewUser();
            Get<FriendService>().AddFriend(owner.ID, friend.ID);
            Get<FriendService>().Through(owner.ID, friend.ID, "");
            var info = AuthCategory.PrivacyCategoryInformation;

            // Before any UpdateAuth, the category has its initial setting, under which even a
            // stranger passes and gets level 2.
            Assert.True(auth.GetAccessPopedom(info, stranger.ID, owner.ID));
            // 0 may not browse, 1 friends may browse, 2 fully open
            Assert.Equal(2, auth.GetAuthorizeAccessOfIndex(stranger.ID, owner.ID));
            // a friend never sees the relation part, whatever the setting
            Assert.False(auth.GetAccessPopedom(AuthCategory.PrivacyCategoryRelation, friend.ID, owner.ID));
            Assert.True(auth.GetAccessPopedom(AuthCategory.PrivacyCategoryRelation, stranger.ID, owner.ID));

            // UpdateAuth returns true and stores the access on the owner's row for this category,
            // which GetAuth reads back by matching Category.
            Assert.True(auth.UpdateAuth(owner.ID, (int)info, (int)PrivacyType.FRIENDS));
            Assert.Equal((int)PrivacyType.FRIENDS, auth.GetAuth(owner.ID).Find(a => a.Category == (int)info).Access);
            // Under FRIENDS, the friend and the owner pass and the stranger fails. The stranger's
            // level drops to 1 while the friend keeps level 2.
            Assert.True(auth.GetAccessPopedom(info, friend.ID, owner.ID));
            Assert.True(auth.GetAccessPopedom(info, owner.ID, owner.ID));
            Assert.False(auth.GetAccessPopedom(info, stranger.ID, owner.ID));
            Assert.Equal(2, auth.GetAuthorizeAccessOfIndex(friend.ID, owner.ID));
            Assert.Equal(1, auth.GetAuthorizeAccessOfIndex(stranger.ID, owner.ID));

            // Under SELF only the owner passes, and even the friend's level falls to 0.
            Assert.True(auth.UpdateAuth(owner.ID, (int)info, (int)PrivacyType.SELF));
            Assert.True(auth.GetAccessPopedom(info, owner.ID, owner.ID));
            Assert.False(auth.GetAccessPopedom(info, friend.ID, owner.ID));
            Assert.Equal(0, auth.GetAuthorizeAccessOfIndex(friend.ID, owner.ID));
            // A user ID of -1 makes UpdateAuth return false rather than throw.
            Assert.False(auth.UpdateAuth(-1, (int)info, (int)PrivacyType.SELF));
        }

        [Fact]
        public void GameRolesAreCreatedUpdatedAndShownInTheSession()
        {
            var roles = Get<RoleService>();
            var user = SignIn(NewUser());
            // Game and server rows are inserted with Sql because no service used here writes them;
            // "returning ID" yields the new keys.
            var game = Sql<int>("insert into Game (Name) values ('天龙八部') returning ID").Single();
            var server = Sql<int>("insert into Server (Name, GameId) values ('一区', @game) returning ID", new { game }).Single();
            // A second game lets the test show that a role name is taken only within the game it
            // was created in.
            var otherGame = Sql<int>("insert into Game (Name) values ('诛仙') returning ID").Single();
            var name = "角色" + user.ID;

            // Before creation the user has no role and the name is free. Afterwards the user has a
            // role, and the name is taken in this game but still free in otherGame.
            Assert.False(roles.IsExist(user.ID));
            Assert.True(roles.validateRoleName(name, game));
            Assert.True(roles.CreateRoleNotOrgId(name, user.ID, game, server, "备注"));
            Assert.True(roles.IsExist(user.ID));
            Assert.False(roles.validateRoleName(name, game));
            Assert.True(roles.validateRoleName(name, otherGame));
            // Creating the role also updates the signed-in user held by ContextService, which then
            // exposes the game and server names and not only their IDs.
            var session = Get<ContextService>().User;
            Assert.Equal(name, session.RoleName);
            Assert.Equal("天龙八部", session.Game.Name);
            Assert.Equal("一区", session.Server.Name);

            // A second CreateRoleNotOrgId for a user who already has a role rewrites that role.
            // Name and server (0 here) change, the OrgId 5 set by UpdateOrdId survives, one
            // GameRole row remains, and the session sees the new name.
            roles.UpdateOrdId(user.ID, 5);
            Assert.True(roles.CreateRoleNotOrgId(name + "改", user.ID, game, 0, "新"));
            var role = roles.GetRoleGame(user.ID);
            Assert.Equal(name + "改", role.RoleName);
            Assert.Equal(0, role.ServerId);
            Assert.Equal(5, role.OrgId);
            Assert.Equal(1, Sql<int>("select count(*) from GameRole where userId = @ID", new { user.ID }).Single());
            Assert.Equal(name + "改", Get<ContextService>().User.RoleName);

            // UpdateGameRole sets OrgId directly. Calling it twice with otherGame leaves one
            // UserGameMap entry for that game, so the list holds each game once, in insert order.
            Assert.True(roles.UpdateGameRole(name, user.ID, otherGame, server, 9, "回归"));
            Assert.Equal(9, roles.GetRoleGame(user.ID).OrgId);
            Assert.True(roles.UpdateGameRole(name, user.ID, otherGame, server, 9, "回归"));
            Assert.Equal(new[] { "天龙八部", "诛仙" }, Sql<string>("select GameName from UserGameMap where UserId = @ID order by ID", new { user.ID }));
            // An unknown user makes UpdateGameRole return false.
            Assert.False(roles.UpdateGameRole(name, -1, game, server, 9, ""));
        }
    }
}
