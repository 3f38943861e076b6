/*
 * Stores a suggestion text through the suggestion repository under the signed-in user's ID, or
 * under -1 when nobody is signed in.
 */
namespace RenneDor.Dornevik.BusinessServices
{
    using RenneDor.Dornevik.DataProvider;

    /// <summary>
    /// 留言服务
    /// </summary>
    public class SuggestionService
    {
        private readonly ContextService contextService;
        private readonly ISuggestRepository suggestRepository;

        /// <summary>
        /// 构造函数
        /// </summary>
        public SuggestionService()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="contextService">上下文服务</param>
        /// <param name="suggestRepository">留言仓库</param>
        public SuggestionService(ContextService contextService,ISuggestRepository suggestRepository)
        {
            this.contextService = contextService;
            this.suggestRepository = suggestRepository;
        }

        /// <summary>
        /// 新增留言
        /// </summary>
        /// <param name="contents">内容</param>
        /// <returns>返回值</returns>
        public virtual string AddSuggestion(string contents)
        {
            // AddSuggestion needs the two-argument constructor: the parameterless one leaves
            // contextService and suggestRepository null, so the first read of User would throw.
            // The string the repository returns is passed back to the caller unchanged.
            if (this.contextService.User != null)
            {
                return this.suggestRepository.AddSuggestion(this.contextService.User.ID, contents);
            }
            else
            {
                return this.suggestRepository.AddSuggestion (-1, contents);
            }
        }
    }
}
