/*
 * Holds a photo id with paths to the full image and its thumbnail.
 */
namespace RenneDor.Dornevik.BusinessObjects
{
    /// <summary>
    /// 照片合同
    /// </summary>
    public class PhotoContract
    {
        public int Id { get; set; }
        public string FullPath { get; set; }
        public string ThumbilePath { get; set; }
    }
}
