namespace RenneDor.Dornevik.BusinessObjects
{
    /// <summary>
    /// 当前应用，保存在会话中（ContextService.App）。
    /// </summary>
    public class AppContract
    {
    }
}
