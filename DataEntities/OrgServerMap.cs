/*
 * Plain data row linking guild OrgId to server ServerId, holding both names as text beside the
 * IDs.
 */
namespace RenneDor.Dornevik.DataEntities
{
    /// <summary>
    /// 公会与服务器的对应，创建时复制公会名与服务器名。
    /// </summary>
    public class OrgServerMap
    {
        public int ID { get; set; }
        public int OrgId { get; set; }
        public string OrgName { get; set; }
        public int ServerId { get; set; }
        public string ServerName { get; set; }
    }
}
