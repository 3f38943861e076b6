/*
 * Message type for the message bus that carries a blog post's id, tag ids, tag type, title,
 * content and access value. It only stores values through plain get/set properties; Aceecss reads
 * and writes accessType.
 */
using System.Collections.Generic;
using RenneDor.Dornevik.Core.EventMessages;

namespace RenneDor.Dornevik.BusinessServices.EventMessages
{
    public class ONOServerNewsUpdateMessage : DorbeRioMessage
    {
        private int blogId;
        private List<int> tagIds;
        private int tagType;
        private string title;
        private string content;
        private int accessType;
        public int BlogID
        {
            get { return blogId; }
            set { blogId = value; }
        }
        /// <summary>
        /// The getter hands out the stored list itself and the setter keeps the caller's list, so
        /// later changes to that list show through the message.
        /// </summary>
        public List<int> TagID
        {
            get { return tagIds; }
            set { tagIds = value; }
        }
        public int TagType
        {
            get { return tagType; }
            set { tagType = value; }
        }
        public string Title
        {
            get { return title; }
            set { title = value; }
        }
        public string Content
        {
            get { return content; }
            set { content = value; }
        }
        public int Aceecss
        {
            get { return accessType; }
            set { accessType = value; }
        }
    }
}
