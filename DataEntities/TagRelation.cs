/*
 * Plain data row linking tag TagID to the object TagableID of kind TagType. It records the time of
 * the link and can hold an optional Tag object.
 */
using System;

namespace RenneDor.Dornevik.DataEntities
{
    /// <summary>
    /// 标签与被标记对象的关系。
    /// </summary>
    public class TagRelation
    {
        public int ID { get; set; }
        public int TagID { get; set; }
        public int TagableID { get; set; }
        /// <summary>
        /// TagType 的数值
        /// </summary>
        public int TagType { get; set; }
        public DateTime UpdateTime { get; set; }
        public Tag Tag { get; set; }
    }
}
