/*
 * Plain data row recording that user UserId has module ModuleId.
 */
namespace RenneDor.Dornevik.DataEntities
{
    /// <summary>
    /// 用户添加的模块（IModuleRepository.AddModuleForUser 写入的行）。
    /// </summary>
    public class UserModuleMap
    {
        public int ID { get; set; }
        public int UserId { get; set; }
        public int ModuleId { get; set; }
    }
}
