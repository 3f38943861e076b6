/*
 * Names one friend group and the id of the user who owns it.
 */
namespace RenneDor.Dornevik.BusinessObjects
{
    /// <summary>
    /// 好友分组合同
    /// </summary>
    public class FriendGroupContract
    {
        public int ID { get; set; }
        public string GroupName { get; set; }
        public int UserID { get; set; }
    }
}
