using System;
using System.Collections.Generic;
using RenneDor.Dornevik.BusinessObjects.Enumeration;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    public class CommentRepository : Repository, ICommentRepository
    {
        public int SaveComment(Comment comment)
        {
            throw new NotImplementedException();
        }

        public List<Comment> GetComments(int cid, CommentType cidType, int startIndex, int count)
        {
            throw new NotImplementedException();
        }

        public List<Comment> GetComments(int cid, string cidType)
        {
            throw new NotImplementedException();
        }

        public int GetCommentsCount(int cid, CommentType cidType)
        {
            throw new NotImplementedException();
        }

        public bool DeleteComment(int commentId)
        {
            throw new NotImplementedException();
        }

        public void DeleteComment(int cid, CommentType cidType)
        {
            throw new NotImplementedException();
        }

        public void DeleteReplyByCommentId(int commentId)
        {
            throw new NotImplementedException();
        }

        public bool DeleteReply(int replyId)
        {
            throw new NotImplementedException();
        }

        public bool DeleteReply(int cid, CommentType cidType)
        {
            throw new NotImplementedException();
        }
    }
}
