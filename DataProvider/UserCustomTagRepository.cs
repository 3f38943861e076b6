/*
 * Keeps the links between users and tags in UserCustomTag. It adds a link, deletes one by user and
 * tag or by link ID, and points a link at another tag. It also lists a user's links, each with its
 * Tag joined in.
 */
using System.Collections.Generic;
using System.Linq;
using Dapper;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    public class UserCustomTagRepository : Repository, IUserCustomTagRepository
    {
        public void AddShip(int userId, int tagId)
        {
            Insert(new UserCustomTag { UserID = userId, TagID = tagId });
        }

        public bool DelShip(int userId, int tagId)
        {
            // True when at least one row matched; if the same pair was stored twice, every copy is
            // removed.
            return Execute("delete from UserCustomTag where UserID = @userId and TagID = @tagId", new { userId, tagId }) > 0;
        }

        public void DelShip(int userTagRelationId)
        {
            Execute("delete from UserCustomTag where ID = @userTagRelationId", new { userTagRelationId });
        }

        public List<UserCustomTag> GetUserCustomTag(int userId)
        {
            using (var db = Open())
            {
                // Dapper splits each row at the second ID column by default, so t.* fills the Tag
                // that the lambda attaches to its link; order by u.ID keeps the links in insertion
                // order.
                return db.Query<UserCustomTag, Tag, UserCustomTag>("select u.*, t.* from UserCustomTag u join Tag t on t.ID = u.TagID where u.UserID = @userId order by u.ID",
                    (u, t) => { u.Tag = t; return u; }, new { userId }).ToList();
            }
        }

        public void UpdateShip(int userTagRelationId, int tagId)
        {
            Execute("update UserCustomTag set TagID = @tagId where ID = @userTagRelationId", new { userTagRelationId, tagId });
        }
    }
}
