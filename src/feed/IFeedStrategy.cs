namespace RenneDor.Dornevik.BusinessServices.feed
{
    /// <summary>
    /// Feeds策略接口
    /// </summary>
    public interface IFeedStrategy
    {

        /// <summary>
        ///  获取到的FeedContent
        /// </summary>
        /// <returns>获取到的FeedContent</returns>
        string GetFeedContent();
    }
}
