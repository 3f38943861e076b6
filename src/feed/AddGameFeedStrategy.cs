/*
 * Produces the feed text for a user joining a game. GetFeedContent looks up the acting user's
 * account on each call and renders AddGameFeedTemplate with that user's ID and role name. It adds
 * the game's ID and name only when a game was supplied.
 */
namespace RenneDor.Dornevik.BusinessServices.feed
{
    using RenneDor.Dornevik.DataEntities;
    using RenneDor.Dornevik.TemplateEngine;

    /// <summary>
    ///     加入游戏策略
    /// </summary>
    public class AddGameFeedStrategy : IFeedStrategy
    {
        /// <summary>
        ///     用户服务
        /// </summary>
        private readonly AccountService accountService;

        /// <summary>
        ///     模板服务
        /// </summary>
        private readonly TemplateService templateService;

        /// <summary>
        ///     来自用户id
        /// </summary>
        private readonly int fromUserId;

        /// <summary>
        /// 游戏
        /// </summary>
        private readonly Game game;

        /// <summary>
        ///     构造函数
        /// </summary>
        /// <param name="accountService">
        ///     用户服务
        /// </param>
        /// <param name="templateService">
        ///     模板服务
        /// </param>
        /// <param name="fromUserId">
        ///     来自用户id
        /// </param>
        /// <param name="game">
        /// 游戏
        /// </param>
        public AddGameFeedStrategy(
            AccountService accountService,
            TemplateService templateService,
            int fromUserId,
            Game game)
        {
            this.accountService = accountService;
            this.templateService = templateService;
            this.fromUserId = fromUserId;
            this.game = game;
        }

        /// <summary>
        ///     设置FEED内容
        /// </summary>
        /// <returns>Feed内容</returns>
        public string GetFeedContent()
        {
            // FromUserName takes the account's RoleName, the same source the blog strategy uses
            // for that parameter.
            var account = this.accountService.GetAccountByID(this.fromUserId);
            var templateContract = new TemplateContract("AddGameFeedTemplate");
            templateContract.Parameters.Add("FromUserID", account.ID.ToString());
            templateContract.Parameters.Add("FromUserName", account.RoleName);
            // The game's name goes in under the key gameOrServerName, so the template must read it
            // under that key; with no game, only the two user parameters are set.
            if (game != null)
            {
                templateContract.Parameters.Add("gameID",game.ID.ToString());
                templateContract.Parameters.Add("gameOrServerName", game.Name);
            }

            return this.templateService.Generate(templateContract);
        }
    }
}
