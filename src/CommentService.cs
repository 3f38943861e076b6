/*
 * Creates, reads and deletes comments and replies tied to a content item, which is identified by
 * an id and a type. It also builds the linked heading text used when a response or reply points
 * back to that item. Most methods pass straight through to the comment repository. The write
 * methods first build a Comment entity stamped with local time. The title methods pick a
 * repository by type and render a named template. Comment types arrive either as CommentType
 * values or as strings, and the methods differ in how they spell the string that reaches storage.
 */
namespace RenneDor.Dornevik.BusinessServices
{
    using System;
    using System.Collections.Generic;
    using RenneDor.Dornevik.DataProvider;
    using RenneDor.Dornevik.BusinessObjects;
    using RenneDor.Dornevik.DataEntities;
    using RenneDor.Dornevik.BusinessObjects.Enumeration;
    using RenneDor.Dornevik.BusinessServices.Extensions;
    using RenneDor.Dornevik.TemplateEngine;

    public class CommentService
    {
        private readonly ICommentRepository commentRepository;
        private readonly TemplateService templateService;
        private readonly IBlogRepository blogRepository;
        private readonly ISharedRepository shareRepository;
        private readonly IMoodRepository moodRepository;

        /// <summary>
        /// Leaves all five readonly fields null, since only the other constructor assigns them; any
        /// method that touches a repository or the template service needs an instance built with
        /// that constructor.
        /// </summary>
        public CommentService()
        {
            
        }

        public CommentService(
            ICommentRepository commentRepository,
            TemplateService templateService,
            IBlogRepository blogRepository,
            ISharedRepository shareRepository,
            IMoodRepository moodRepository)
        {
            this.commentRepository = commentRepository;
            this.templateService = templateService;
            this.blogRepository = blogRepository;
            this.shareRepository = shareRepository;
            this.moodRepository = moodRepository;
        }

        /// <summary>
        /// Stores the lowercased enum member name as CIdType, so CommentType.Blog is saved as
        /// "blog", alongside the author fields passed in one by one.
        /// </summary>
        public virtual CommentContract SaveComment(int userId, string userTrueName, CommentType commentType, int cid, string content, string roleName)
        {
            var comment = new Comment
            {
                CId = cid,
                UserId = userId,
                UserTrueName = userTrueName,
                RoleName = roleName,
                Content = content,
                CreateTime = DateTime.Now,
                CIdType = Enum.GetName(typeof(CommentType), commentType).ToLower()
            };
            commentRepository.SaveComment(comment);

            return comment.ToCommentContract();
        }


        /// <summary>
        /// Unlike SaveComment, this takes the type as a string and stores it unchanged, and it
        /// reads the author's id, role name and true name from the account contract.
        /// </summary>
        public virtual CommentContract Publish(AccountContract user, string commentType, int cid, string content)
        {
            var comment = new Comment
            {
                CId = cid,
                CIdType = commentType,
                Content = content,
                CreateTime = DateTime.Now,
                UserId = user.ID,
                RoleName = user.RoleName,
                UserTrueName = user.TrueName 
            };

            // The repository returns the new row id; copying it onto the entity before conversion
            // lets the returned contract identify the comment, for example for a later
            // DeleteComment call.
            var newID = this.commentRepository.SaveComment(comment);
            comment.ID = newID;

            return comment.ToCommentContract(cid);
        }


        /// <summary>
        /// Paged read in which starIndex and CountSize go to the repository unchanged, with the
        /// type passed as the enum value rather than as a string.
        /// </summary>
        public List<Comment> FindComment(int cid, CommentType cidType, int starIndex, int CountSize)
        {
            return commentRepository.GetComments(cid, cidType, starIndex, CountSize);  
        }


        public virtual List<Comment> FindComments(int cid, CommentType cidType)
        {
            // Passes cidType.ToString(), which is the member name as declared (such as "Blog"), to
            // the string-keyed repository overload.
            return commentRepository.GetComments(cid, cidType.ToString());  
        }

        public virtual List<CommentContract> GetCommentsByCIdAndType(int cid, CommentType cidType,int startIndex, int pageSize)
        {
            var list = new List<CommentContract>();
            // Makes one paged query for top-level comments, then one more query per comment for
            // its replies, so a page of 10 comments costs 11 repository calls.
            var comments = commentRepository.GetComments(cid, cidType, startIndex, pageSize);
            foreach (var entity in comments)
            {
                // Replies are looked up by the parent comment's id under the type name "Reply", so
                // a reply's CId is the id of the comment it answers.
                var replys = commentRepository.GetComments(entity.ID, CommentType.Reply.ToString());
                list.Add(entity.ToCommentContract(replys));
            }

            return list;
        }

        public virtual int GetCommentsCount(int articleId, CommentType articleType)
        {
            return commentRepository.GetCommentsCount(articleId, articleType);
        }

        public virtual bool DeleteComment(int commentId)
        {
            return commentRepository.DeleteComment(commentId);
        }

        /// <summary>
        /// Overload keyed by the owning item and its type rather than by a single comment id.
        /// </summary>
        public virtual void DeleteComment(int articleId, CommentType articleType)
        {
            commentRepository.DeleteComment(articleId, articleType);
        }

        public virtual void DeleteReplyByCommentId(int commentId)
        {
            commentRepository.DeleteReplyByCommentId(commentId);
        }

        public virtual bool DeleteReply(int replyId)
        {
            return commentRepository.DeleteReply(replyId);
        }


        public virtual bool DeleteReply(int articleId, CommentType articleType)
        {
            return commentRepository.DeleteReply(articleId, articleType);
        }

        /// <summary>
        /// With this overload Enum.Parse is case-sensitive, so commentType must name a member
        /// exactly, such as "Blog"; an unknown name throws ArgumentException. Types other than
        /// UserStatus, Blog and Shared fall to default, and the method returns an empty string.
        /// </summary>
        public virtual string GetResponseTitle(int cid, string commentType)
        {
            string title = "";
            TemplateContract template = null;
            switch ((CommentType)Enum.Parse(typeof(CommentType), commentType))
            {
                case CommentType.UserStatus:
                    // The status content serves as the title, and this template receives only the
                    // title, with no cid parameter.
                    title = this.moodRepository.GetStatusById(cid).Content;
                    template = new TemplateContract("ResponseMoodOfCommentTemplate");
                    template.Parameters.Add("title", title.ToString());
                    title = this.templateService.Generate(template);
                    break;
                case CommentType.Blog:
                    // Blog and shared templates receive cid as text in addition to the title.
                    var blog = this.blogRepository.GetBlog(cid);
                    title = blog.Title;
                    template = new TemplateContract("ResponseBlogOfCommentTemplate");
                    template.Parameters.Add("cid", cid.ToString());
                    template.Parameters.Add("title", title.ToString());
                    title = this.templateService.Generate(template);
                    break;
                case CommentType.Shared:
                    var shared = this.shareRepository.GetSharedInfo(cid);
                    title = shared.Title;
                    template = new TemplateContract("ResponseShareOfCommentTemplate");
                    template.Parameters.Add("cid", cid.ToString());
                    template.Parameters.Add("title", title.ToString());
                    title = this.templateService.Generate(template);
                    break;
                default:
                    break;
            }
            return title;
        }

        /// <summary>
        /// Uses the same lookups and parsing rules as GetResponseTitle but renders the Reply
        /// template for each type instead of the Response one.
        /// </summary>
        public virtual string GeReplyTitle(int cid, string commentType)
        {
            string title = "";
            TemplateContract template = null;
            switch ((CommentType)Enum.Parse(typeof(CommentType), commentType))
            {
                case CommentType.UserStatus:
                    title = this.moodRepository.GetStatusById(cid).Content;
                    template = new TemplateContract("ReplyMoodOfCommentTemplate");
                    template.Parameters.Add("title", title.ToString());
                    title = this.templateService.Generate(template);
                    break;
                case CommentType.Blog:
                    var blog = this.blogRepository.GetBlog(cid);
                    title = blog.Title;
                    template = new TemplateContract("ReplyBlogOfCommentTemplate");
                    template.Parameters.Add("cid", cid.ToString());
                    template.Parameters.Add("title", title.ToString());
                    title = this.templateService.Generate(template);
                    break;
                case CommentType.Shared:
                    var shared = this.shareRepository.GetSharedInfo(cid);
                    title = shared.Title;
                    template = new TemplateContract("ReplyShareOfCommentTemplate");
                    template.Parameters.Add("cid", cid.ToString());
                    template.Parameters.Add("title", title.ToString());
                    title = this.templateService.Generate(template);
                    break;
                default:
                    break;
            }
            return title;
        }
    }
}
