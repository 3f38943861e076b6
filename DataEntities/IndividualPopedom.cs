namespace RenneDor.Dornevik.DataEntities
{
    /// <summary>
    /// 个人隐私权限：每个用户每种权限类型一行。
    /// </summary>
    public class IndividualPopedom
    {
        public int ID { get; set; }
        public int UserId { get; set; }
        /// <summary>
        /// AuthCategory 的数值
        /// </summary>
        public int Category { get; set; }
        /// <summary>
        /// PrivacyType 的数值
        /// </summary>
        public int Access { get; set; }
    }
}
