/*
 * Holds one advertisement image value and nothing else.
 */
namespace RenneDor.Dornevik.BusinessObjects
{
    /// <summary>
    /// 广告合同
    /// </summary>
    public class AdContract
    {
        public string AdImage { get; set; }
    }
}
