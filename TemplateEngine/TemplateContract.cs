using System.Collections.Generic;

namespace RenneDor.Dornevik.TemplateEngine
{
    /// <summary>
    /// 模板名及其参数
    /// </summary>
    public class TemplateContract
    {
        public TemplateContract(string name)
        {
            Name = name;
            Parameters = new Dictionary<string, string>();
        }

        /// <summary>
        /// 模板名（Templates.xml 中的 name）
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 参数：模板中的 ${Key} 换成 Parameters[Key]
        /// </summary>
        public Dictionary<string, string> Parameters { get; private set; }
    }
}
