namespace RenneDor.Dornevik.DataEntities
{
    /// <summary>
    /// 用户建议（ISuggestRepository.AddSuggestion 写入的行），匿名时 UserId 为 -1。
    /// </summary>
    public class Suggestion
    {
        public int ID { get; set; }
        public int UserId { get; set; }
        public string Contents { get; set; }
    }
}
