/*
 * Plain data row naming one friend group owned by UserId.
 */
namespace RenneDor.Dornevik.DataEntities
{
    /// <summary>
    /// 好友分组。
    /// </summary>
    public class FriendGroup
    {
        public int ID { get; set; }
        public int UserId { get; set; }
        public string GroupName { get; set; }
    }
}
