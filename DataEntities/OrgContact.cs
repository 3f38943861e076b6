/*
 * Plain data row with one guild's QQ, YY and email contacts, keyed by OrgId.
 */
namespace RenneDor.Dornevik.DataEntities
{
    /// <summary>
    /// 公会联系方式。
    /// </summary>
    public class OrgContact
    {
        public int ID { get; set; }
        public int OrgId { get; set; }
        public string QQ { get; set; }
        public string YY { get; set; }
        public string Email { get; set; }
    }
}
