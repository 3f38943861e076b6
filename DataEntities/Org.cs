/*
 * Plain data row for one guild, with its creator, status, logo and URL. It also has two child
 * collections for its server and game mappings.
 */
using System;
using System.Data.Linq;

namespace RenneDor.Dornevik.DataEntities
{
    /// <summary>
    /// 公会。
    /// </summary>
    public class Org
    {
        /// <summary>
        /// Both EntitySet collections start empty, so a new Org can have mappings added without a
        /// null check.
        /// </summary>
        public Org()
        {
            this.OrgServerMap = new EntitySet<OrgServerMap>();
            this.OrgGameMaps = new EntitySet<OrgGameMap>();
        }

        public int ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Announcements { get; set; }
        public string Status { get; set; }
        public string Logo { get; set; }
        public string Url { get; set; }
        /// <summary>
        /// 创建人的用户 ID
        /// </summary>
        public int Creator { get; set; }
        public DateTime CreateDate { get; set; }
        public EntitySet<OrgServerMap> OrgServerMap { get; set; }
        public EntitySet<OrgGameMap> OrgGameMaps { get; set; }
    }
}
