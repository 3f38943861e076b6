/*
 * Converts between the game entity, its contract form and the user and org mapping rows. Each of
 * the four overloads passes its input to ValidationUtility.IsNullValidate before reading any
 * property. The OrgGameMap overload reuses the Game overload, so both produce contracts with the
 * same fields.
 */
namespace RenneDor.Dornevik.BusinessServices.Extensions
{
    using RenneDor.Dornevik.BusinessObjects;
    using RenneDor.Dornevik.Core.Validations;
    using RenneDor.Dornevik.DataEntities;
    using RenneDor.Dornevik.DataProvider.Enumeration;

    /// <summary>
    ///     游戏扩展类
    /// </summary>
    public static class GameContractExtension
    {
        /// <summary>
        ///     game转换成游戏对象合同
        /// </summary>
        /// <param name="game">
        ///     对象
        /// </param>
        /// <returns>
        ///     游戏对象
        /// </returns>
        public static GameContract ConvertToGame(this Game game)
        {
            ValidationUtility.IsNullValidate(game);
            // The entity's Name is copied into GameName, and every other field keeps its name on
            // both sides, so this overload and the reverse one below carry the same seven values.
            var gameContract = new GameContract
            {
                ID = game.ID,
                GameName = game.Name,
                OfficeHome = game.OfficeHome,
                DownloadUrl= game.DownloadUrl,
                Description=game.Description,
                GameIcon=game.GameIcon,
                Rank=game.Rank
            };
            return gameContract;
        }

        /// <summary>
        ///     GameContract转换成游戏实体对象
        /// </summary>
        /// <param name="game">
        ///     合同对象
        /// </param>
        /// <returns>
        ///     实体对象
        /// </returns>
        public static Game ConvertToGame(this GameContract game)
        {
            ValidationUtility.IsNullValidate(game);
            // Mirror of the overload above: GameName goes back into Name, and only these seven
            // fields are carried; anything else on the contract, such as UserGameId, is not
            // copied.
            var g = new Game
            {
                ID = game.ID,
                Name = game.GameName,
                OfficeHome = game.OfficeHome,
                DownloadUrl = game.DownloadUrl,
                Description = game.Description,
                GameIcon = game.GameIcon,
                Rank = game.Rank
            };
            return g;
        }

        /// <summary>
        ///     UserGameMap转换成GameContract
        /// </summary>
        /// <param name="map">
        ///     对象
        /// </param>
        /// <returns>
        ///     合同对象
        /// </returns>
        public static GameContract ConvertToGame(this UserGameMap map)
        {
            ValidationUtility.IsNullValidate(map);
            // Two different ids land here: UserGameId gets the mapping row's own ID, while ID gets
            // the referenced GameId. OfficeHome, DownloadUrl, Description and Rank stay at their
            // defaults because the map supplies none of them.
            var g = new GameContract { UserGameId = map.ID, ID = map.GameId,GameName = map.GameName, GameIcon = map.GameIcon };
            return g;
        }

        /// <summary>
        ///     OrgGameMap转换成GameContract
        /// </summary>
        /// <param name="map">
        ///     游戏扩展对象
        /// </param>
        /// <returns>
        ///     合同对象
        /// </returns>
        public static GameContract ConvertToGame(this OrgGameMap map)
        {
            ValidationUtility.IsNullValidate(map);
            // The navigated Game is checked as well as the map, since the next call reads it
            // directly; the resulting contract holds only game fields and nothing from the map
            // itself.
            ValidationUtility.IsNullValidate(map.Game);
            return map.Game.ConvertToGame();
        }
    }
}
