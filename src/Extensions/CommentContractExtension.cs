/*
 * Extension methods that copy a data-layer Comment into a CommentContract. All three overloads
 * copy the same eight fields, mapping UserId to UserID, and differ only in the one extra member
 * they fill.
 */
using RenneDor.Dornevik.BusinessObjects;
using RenneDor.Dornevik.DataEntities;
using System.Collections.Generic;

namespace RenneDor.Dornevik.BusinessServices.Extensions
{
    public static class CommentContractExtension
    {

        /// <summary>
        /// ParentId and CommentReply keep their defaults here.
        /// </summary>
        public static CommentContract ToCommentContract(this Comment comment)
        {
            return new CommentContract { 
                CId=comment.CId,
                CIdType=comment.CIdType,
                Content=comment.Content,
                CreateTime=comment.CreateTime,
                ID=comment.ID,
                UserID=comment.UserId,
                RoleName=comment.RoleName,
                UserTrueName=comment.UserTrueName
                
            };
        }


        /// <summary>
        /// Same copy plus ParentId taken from perentId, with CommentReply left at its default.
        /// </summary>
        public static CommentContract ToCommentContract(this Comment comment,int perentId)
        {
            return new CommentContract {
                CId = comment.CId,
                CIdType = comment.CIdType,
                Content = comment.Content,
                CreateTime = comment.CreateTime,
                ID = comment.ID,
                UserID = comment.UserId,
                RoleName = comment.RoleName,
                UserTrueName = comment.UserTrueName,
                ParentId=perentId
            };
        }

        /// <summary>
        /// Same copy plus CommentReply; the list reference itself is stored, so later changes to
        /// reply show through the contract, and ParentId stays at its default.
        /// </summary>
        public static CommentContract ToCommentContract(this Comment comment, List<Comment> reply)
        {
            return new CommentContract
            {
                CId = comment.CId,
                CIdType = comment.CIdType,
                Content = comment.Content,
                CreateTime = comment.CreateTime,
                ID = comment.ID,
                UserID = comment.UserId,
                RoleName = comment.RoleName,
                UserTrueName = comment.UserTrueName,
                CommentReply=reply
            };
        }
    }
}
