/*
 * Plain data row for one tag name together with its relation rows.
 */
using System.Data.Linq;

namespace RenneDor.Dornevik.DataEntities
{
    /// <summary>
    /// 标签。
    /// </summary>
    public class Tag
    {
        /// <summary>
        /// The set starts empty rather than null.
        /// </summary>
        public Tag()
        {
            this.TagRelation = new EntitySet<TagRelation>();
        }

        public int ID { get; set; }
        public string Name { get; set; }
        public EntitySet<TagRelation> TagRelation { get; set; }
    }
}
