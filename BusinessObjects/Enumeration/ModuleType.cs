namespace RenneDor.Dornevik.BusinessObjects.Enumeration
{
    /// <summary>
    /// 模块类型；Module.Type 保存其数值。
    /// </summary>
    public enum ModuleType
    {
    }
}
