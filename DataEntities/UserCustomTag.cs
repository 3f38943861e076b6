/*
 * Plain data row attaching tag TagID to user UserID, with an optional Tag object.
 */
namespace RenneDor.Dornevik.DataEntities
{
    /// <summary>
    /// 用户自定义标签。
    /// </summary>
    public class UserCustomTag
    {
        public int ID { get; set; }
        public int UserID { get; set; }
        public int TagID { get; set; }
        public Tag Tag { get; set; }
    }
}
