/*
 * Stores and removes Comment rows, each attached to an item through CId and a CIdType text. A
 * reply is a Comment whose CIdType is "reply" and whose CId holds the ID of the comment it
 * answers. Enum types go in as member names, and On compares them without regard to case.
 */
using System.Collections.Generic;
using RenneDor.Dornevik.BusinessObjects.Enumeration;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    public class CommentRepository : Repository, ICommentRepository
    {
        /// <summary>The comments on item (@cid, @cidType), the type compared without regard to case.</summary>
        private const string On = "CId = @cid and lower(CIdType) = lower(@cidType)";

        public int SaveComment(Comment comment)
        {
            return Insert(comment);
        }

        public List<Comment> GetComments(int cid, CommentType cidType, int startIndex, int count)
        {
            // cidType.ToString() gives the enum member name. Paging is by row offset, with ID
            // breaking ties on CreateTime.
            return Query<Comment>("select * from Comment where " + On + " order by CreateTime desc, ID desc offset @startIndex limit @count", new { cid, cidType = cidType.ToString(), startIndex, count });
        }

        public List<Comment> GetComments(int cid, string cidType)
        {
            // Takes the type as text; through On, any mix of upper and lower case matches.
            return Query<Comment>("select * from Comment where " + On + " order by CreateTime desc, ID desc", new { cid, cidType });
        }

        public int GetCommentsCount(int cid, CommentType cidType)
        {
            return Scalar<int>("select count(*) from Comment where " + On, new { cid, cidType = cidType.ToString() });
        }

        public bool DeleteComment(int commentId)
        {
            return Execute("delete from Comment where ID = @commentId", new { commentId }) > 0;
        }

        public void DeleteComment(int cid, CommentType cidType)
        {
            Execute("delete from Comment where " + On, new { cid, cidType = cidType.ToString() });
        }

        public void DeleteReplyByCommentId(int commentId)
        {
            // Removes the replies to one comment and leaves the comment itself.
            Execute("delete from Comment where CId = @commentId and lower(CIdType) = 'reply'", new { commentId });
        }

        public bool DeleteReply(int replyId)
        {
            return Execute("delete from Comment where ID = @replyId and lower(CIdType) = 'reply'", new { replyId }) > 0;
        }

        public bool DeleteReply(int cid, CommentType cidType)
        {
            // Deletes the replies to every comment on the item. Run it before DeleteComment(cid,
            // cidType), because once those comments are gone the subquery finds none and their
            // replies stay.
            return Execute("delete from Comment where lower(CIdType) = 'reply' and CId in (select ID from Comment where " + On + ")", new { cid, cidType = cidType.ToString() }) > 0;
        }
    }
}
