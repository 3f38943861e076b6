/*
 * Plain data row linking guild OrgId to game GameId. GameName is stored as its own copy beside the
 * optional Game object.
 */
using System;

namespace RenneDor.Dornevik.DataEntities
{
    /// <summary>
    /// 公会与游戏的对应。
    /// </summary>
    public class OrgGameMap
    {
        public int ID { get; set; }
        public int OrgId { get; set; }
        public int GameId { get; set; }
        public string GameName { get; set; }
        public DateTime CreateDate { get; set; }
        public Game Game { get; set; }
    }
}
