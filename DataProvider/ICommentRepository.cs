using System.Collections.Generic;
using RenneDor.Dornevik.BusinessObjects.Enumeration;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    /// <summary>
    /// 评论数据访问。A comment is on item (CId, CIdType); CIdType is compared without regard to case (a CommentType name). Replies are comments whose CId is the comment's ID and CIdType "reply".
    /// </summary>
    public interface ICommentRepository
    {
        int SaveComment(Comment comment);

        /// <summary>Comments on item (cid, cidType), newest first, paged by startIndex and count.</summary>
        List<Comment> GetComments(int cid, CommentType cidType, int startIndex, int count);

        /// <summary>All comments on item (cid, cidType), newest first.</summary>
        List<Comment> GetComments(int cid, string cidType);

        int GetCommentsCount(int cid, CommentType cidType);

        bool DeleteComment(int commentId);

        void DeleteComment(int cid, CommentType cidType);

        void DeleteReplyByCommentId(int commentId);

        bool DeleteReply(int replyId);

        /// <summary>Deletes the replies to every comment on item (cid, cidType); true when any was deleted.</summary>
        bool DeleteReply(int cid, CommentType cidType);
    }
}
