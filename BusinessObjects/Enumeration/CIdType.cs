namespace RenneDor.Dornevik.BusinessObjects.Enumeration
{
    /// <summary>
    /// 访问对象类型；Visited.CIdType 保存其数值。
    /// </summary>
    public enum CIdType
    {
    }
}
