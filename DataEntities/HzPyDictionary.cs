namespace RenneDor.Dornevik.DataEntities
{
    /// <summary>
    /// 搜索关键字与其拼音首字母。
    /// </summary>
    public class HzPyDictionary
    {
        public int Id { get; set; }
        /// <summary>
        /// 关键字（汉字）
        /// </summary>
        public string Hz { get; set; }
        /// <summary>
        /// 拼音首字母
        /// </summary>
        public string Py { get; set; }
        /// <summary>
        /// KeyType 的数值
        /// </summary>
        public int KeyType { get; set; }
        public int UsedTimes { get; set; }
    }
}
