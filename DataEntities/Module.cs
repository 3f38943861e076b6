/*
 * Plain data row describing one module, with a numeric Type and an EntryPoint string.
 * UserModuleMap rows point at it by ID.
 */
namespace RenneDor.Dornevik.DataEntities
{
    /// <summary>
    /// 应用模块。
    /// </summary>
    public class Module
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Icon { get; set; }
        /// <summary>
        /// ModuleType 的数值
        /// </summary>
        public int Type { get; set; }
        public string Description { get; set; }
        public string EntryPoint { get; set; }
    }
}
