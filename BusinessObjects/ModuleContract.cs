/*
 * Describes one module by name, icon, type, description and entry point.
 */
using RenneDor.Dornevik.BusinessObjects.Enumeration;

namespace RenneDor.Dornevik.BusinessObjects
{
    /// <summary>
    /// 模块合同
    /// </summary>
    public class ModuleContract
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Icon { get; set; }
        /// <summary>
        /// ModuleType declares no named members, so this holds only a numeric value, 0 by default.
        /// </summary>
        public ModuleType Type { get; set; }
        public string Description { get; set; }
        public string EntryPoint { get; set; }
    }
}
