/*
 * Plain data row for one site letter from FromID to ToID. The lower-case members hold the subject,
 * body, send time and the isNew flag.
 */
using System;

namespace RenneDor.Dornevik.DataEntities
{
    /// <summary>
    /// 站内信。
    /// </summary>
    public class Letter
    {
        public int ID { get; set; }
        public int FromID { get; set; }
        public int ToID { get; set; }
        public string subject { get; set; }
        public string content { get; set; }
        public DateTime sendDate { get; set; }
        public bool isNew { get; set; }
    }
}
