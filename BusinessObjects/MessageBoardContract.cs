/*
 * Holds one message-board post with its sender id, read flag and replies. For guild boards it also
 * holds the guild creator id and name. Response holds data-entity Comment objects and stays null
 * until set, since the class has no constructor.
 */
using System;
using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.BusinessObjects
{
    /// <summary>
    /// 留言板合同
    /// </summary>
    public class MessageBoardContract
    {
        public int ID { get; set; }
        public bool IsNew { get; set; }
        public DateTime SentDate { get; set; }

        /// <summary>
        /// 留言人id
        /// </summary>
        public int FromUser { get; set; }
        public string Content { get; set; }

        /// <summary>
        /// 留言的回复
        /// </summary>
        public List<Comment> Response { get; set; }

        /// <summary>
        /// 公会创建人id，非公会留言板为 -1
        /// </summary>
        public int OrgCreator { get; set; }
        public string OrgName { get; set; }
    }
}
