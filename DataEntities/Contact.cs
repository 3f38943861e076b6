/*
 * Plain data row of one user's contact details. Each value has its own bool? display flag, so a
 * flag can be true, false or unset.
 */
namespace RenneDor.Dornevik.DataEntities
{
    /// <summary>
    /// 用户联系方式。
    /// </summary>
    public class Contact
    {
        /// <summary>
        /// AccountRepository.InsertUser gives this the same value as the owning user's ID, and
        /// UpdateContact writes through this object.
        /// </summary>
        public int ID { get; set; }
        public int UserId { get; set; }
        public string Address { get; set; }
        public bool? IsAddressDisplay { get; set; }
        public string PhoneNumber { get; set; }
        public bool? IsPhoneNumberDisplay { get; set; }
        public string MobileNumber { get; set; }
        public bool? IsMobileNumberDisplay { get; set; }
        public string QQ { get; set; }
        public bool? IsQQDisplay { get; set; }
        public string MSN { get; set; }
        public bool? IsMSNDisplay { get; set; }
    }
}
