/*
 * Plain data row for one permission of a guild. Category numbers the permission from 1 to 5, and
 * Access holds its value for UserId.
 */
namespace RenneDor.Dornevik.DataEntities
{
    /// <summary>
    /// 公会权限：每个公会每种权限一行。
    /// </summary>
    public class OrgPopedom
    {
        public int ID { get; set; }
        public int OrgId { get; set; }
        public int UserId { get; set; }
        /// <summary>
        /// 权限编号 1-5
        /// </summary>
        public int Category { get; set; }
        public int Access { get; set; }
    }
}
