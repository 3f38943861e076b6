/*
 * Plain data row for one photo of UserId, stored as its full path with a creation time.
 */
using System;

namespace RenneDor.Dornevik.DataEntities
{
    /// <summary>
    /// 照片。
    /// </summary>
    public class Photo
    {
        public int ID { get; set; }
        public int UserId { get; set; }
        public string FullPath { get; set; }
        public DateTime CreateDate { get; set; }
    }
}
