/*
 * Carries a blog post's news as a bus message: the blog ID, a list of tag IDs with a tag type,
 * title, content, an access value and a game server number. Each property reads and writes only
 * its own backing field, with no checks or defaults, so TagID is null until a list is assigned.
 */
using System.Collections.Generic;
using RenneDor.Dornevik.Core.EventMessages;
using System;

namespace RenneDor.Dornevik.BusinessServices.EventMessages
{
    /// <summary>
    /// Marked Serializable so the message can go through .NET serialization. Its fields are ints,
    /// strings and a List&lt;int&gt;, all of which serialize too.
    /// </summary>
    [Serializable]
    public class ONOServerNewsMessage : DorbeRioMessage
    {
        #region 属性
        private int blogID;
        /// <summary>
        /// docID
        /// </summary>
        public int BlogID
        {
            get { return this.blogID; }
            set { this.blogID = value; }
        }

        /// <summary>
        /// Tag标签
        /// </summary>
        private List<int> tagID;
        /// <summary>
        ///  Tag标签
        /// </summary>
        public List<int> TagID
        {
            // Returns the stored list itself rather than a copy, so a caller that changes the list
            // also changes the message.
            get { return this.tagID; }
            set { this.tagID = value; }
        }
        /// <summary>
        /// Tag类型
        /// </summary>
        private int tagType;
        /// <summary>
        /// Tag类型
        /// </summary>
        public int TagType
        {
            get { return this.tagType; }
            set { this.tagType = value; }
        }

        /// <summary>
        /// 标题
        /// </summary>
        private string title;
        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get { return this.title; }
            set { this.title = value; }
        }

        /// <summary>
        /// 内容
        /// </summary>
        private string content;
        /// <summary>
        /// 内容
        /// </summary>
        public string Content
        {
            get { return this.content; }
            set { this.content = value; }
        }
        /// <summary>
        /// 访问权限
        /// </summary>
        private int aceecss;
        /// <summary>
        /// 访问权限
        /// </summary>
        public int Aceecss
        {
            get { return this.aceecss; }
            set { this.aceecss = value; }
        }

        /// <summary>
        /// 游戏区号
        /// </summary>
        private int serverId;
        /// <summary>
        /// 游戏区号
        /// </summary>
        public int ServerID
        {
            get { return this.serverId; }
            set { this.serverId = value; }
        }
        #endregion
    }
}
