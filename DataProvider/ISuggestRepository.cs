namespace RenneDor.Dornevik.DataProvider
{
    /// <summary>
    /// 留言（意见建议）的数据访问
    /// </summary>
    public interface ISuggestRepository
    {
        /// <summary>Stores a Suggestion row (UserId = userId, -1 for a visitor not logged in; Contents) and returns the new row's id as text.</summary>
        string AddSuggestion(int userId, string contents);
    }
}
