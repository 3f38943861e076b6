/*
 * Covers three kinds of mail within the site, all through the services: approval notices such as
 * friend and guild-join requests, inbox messages with a type and send date, and letters sent to
 * one or more users. Each test builds its own users, sends, and then checks listing order, paging,
 * counts of all and of new items, read-state changes and deletion. Every step depends on the state
 * the steps before it left.
 */
using System;
using System.Linq;
using System.Web;
using RenneDor.Dornevik.BusinessObjects;
using RenneDor.Dornevik.BusinessObjects.Enumeration;
using RenneDor.Dornevik.BusinessServices;
using RenneDor.Dornevik.DataEntities;
using RenneDor.Dornevik.TemplateEngine;
using Xunit;

namespace RenneDor.Dornevik.Tests
{
    public class NoticeAndLetterTests : ServiceTest
    {
        public NoticeAndLetterTests(ServicesFixture fixture) : base(fixture) { }

        /// <summary>
        /// Builds the template both requests use, filled with the sender's ID and real name. The
        /// join notice's content is expected to contain the joiner's name "入会".
        /// </summary>
        private static TemplateContract Template(AccountContract from)
        {
            var template = new TemplateContract("AddOrgMessageTemplate");
            template.Parameters.Add("UserID", from.ID.ToString());
            template.Parameters.Add("UserName", from.TrueName);
            return template;
        }

        [Fact]
        public void NoticesAreListedCountedReadAndDeleted()
        {
            var messages = Get<MessageService>();
            var asker = SignIn(NewUser("求友"));
            Get<RoleService>().CreateRole("求友角色", asker.ID, 0, 0, null, "");
            var joiner = NewUser("入会");
            var owner = NewUser("会长");
            messages.InsertMessage(asker, owner.ID, Template(asker), ApproveType.AddFriend);
            messages.InsertMessage(joiner, owner.ID, Template(joiner), ApproveType.AddOrg);

            // IsExist only sees the friend request, not the joiner's AddOrg notice to the same
            // owner. HasSendMessage does find that notice, by its type and in one direction only.
            Assert.True(messages.IsExist(asker.ID, owner.ID));
            Assert.False(messages.IsExist(joiner.ID, owner.ID));
            Assert.True(messages.HasSendMessage(joiner.ID, owner.ID, (int)ApproveType.AddOrg));
            Assert.False(messages.HasSendMessage(owner.ID, joiner.ID, (int)ApproveType.AddOrg));
            // GetApproves takes page size before page index. With three notices and size 2, page 0
            // returns the two newest (AddOrg, then AddFriend) and page 1 the remaining UsersMsg
            // notice.
            var page = messages.GetApproves(owner.ID, 2, 0);
            Assert.Equal(new[] { (byte)ApproveType.AddOrg, (byte)ApproveType.AddFriend }, page.Select(m => m.Type));
            Assert.Contains("入会", page[0].Content);
            Assert.Equal((byte)ApproveType.UsersMsg, Assert.Single(messages.GetApproves(owner.ID, 2, 1)).Type);
            var request = Assert.Single(messages.FriendMessages(owner.ID, 0, 10));
            Assert.Equal("求友角色", request.FromUser.GameRole.First().RoleName);
            Assert.Equal("求友角色", Assert.Single(messages.GetFriendRequestMessage(owner)).FormUserName);
            Assert.Equal(joiner.ID, Assert.Single(messages.GetJoinMessage(owner.ID, 0, 10)).FromUserID);
            // Here page index comes before size, so page 1 of size 10 lies past the single join
            // request.
            Assert.Empty(messages.GetJoinMessage(owner.ID, 1, 10));
            Assert.Equal(3, messages.MessagesCount(owner.ID));
            Assert.Equal(3, messages.NewMessageCount(owner.ID));

            messages.UpdateOperate(request.ID, 1);
            Assert.Equal(1, messages.FriendMessages(owner.ID, 0, 10)[0].Operate);
            messages.UpdateStatus(request.ID, false);
            // Marking the friend request not new leaves two new notices out of three.
            Assert.Equal(2, messages.GetNewApproveCountByToId(owner.ID));
            messages.UpdateIsNewByToUserId(owner.ID);
            Assert.Equal(0, messages.NewMessageCount(owner.ID));
            // Clearing all of the owner's new flags leaves other users' notices alone, so the
            // asker still has one new notice.
            Assert.Equal(1, messages.NewMessageCount(asker.ID));
            messages.DeleteApprove(request.ID);
            Assert.False(messages.IsExist(asker.ID, owner.ID));
            Assert.Empty(messages.GetFriendRequestMessage(owner));
            Assert.Equal(2, messages.GetApproveCountByToId(owner.ID));
        }

        [Fact]
        public void InboxMessagesAreListedByTypeReadAndDeleted()
        {
            var messages = Get<MessageService>();
            var user = NewUser();
            var other = NewUser();
            // Local helper that stores a message from other to the given user, dated minutesAgo
            // minutes back so the test controls the order. The caller picks the type, and 0 is not
            // Join.
            Message Add(int type, int minutesAgo, int to)
            {
                var message = new Message { FromId = other.ID, ToId = to, Subject = "s", Content = "c", Type = type, SendDate = DateTime.Now.AddMinutes(-minutesAgo), ExpireDate = DateTime.Now.AddDays(30), IsNew = true };
                messages.AddMessage(message);
                return message;
            }
            var oldest = Add((int)MessageType.Join, 3, user.ID);
            var middle = Add(0, 2, user.ID);
            var newest = Add((int)MessageType.Join, 1, user.ID);
            Add((int)MessageType.Join, 1, other.ID);

            Assert.Equal(new[] { newest.ID, oldest.ID }, messages.GetMessage(user, MessageType.Join, 0, 10).Select(m => m.ID));
            // GetMessage takes a start offset and a count and lists newest first. Offset 0, count
            // 2 gives newest and middle; offset 2, count 2 gives only oldest, because just three
            // messages went to user.
            Assert.Equal(new[] { newest.ID, middle.ID }, messages.GetMessage(user, null, 0, 2).Select(m => m.ID));
            Assert.Equal(new[] { oldest.ID }, messages.GetMessage(user, null, 2, 2).Select(m => m.ID));
            Assert.Equal(3, messages.GetMessageCount(user, null));
            Assert.Equal(2, messages.GetMessageCount(user, MessageType.Join));

            messages.ChangeMessageState(oldest.ID);
            Assert.Equal(1, messages.GetNewMessageCount(user, MessageType.Join));
            messages.ChangeMessageState(new[] { middle.ID, newest.ID });
            Assert.Equal(0, messages.GetNewMessageCount(user, null));

            Assert.True(messages.DeleteMessage(oldest.ID));
            Assert.Equal(1, messages.GetMessageCount(user, MessageType.Join));
            Assert.True(messages.DeleteMessage(new[] { middle.ID, newest.ID }));
            Assert.Empty(messages.GetMessage(user, null, 0, 10));
            // An ID that does not exist deletes nothing and returns false, and the message sent to
            // other survives.
            Assert.False(messages.DeleteMessage(-1));
            Assert.Equal(1, messages.GetMessageCount(other, null));
        }

        [Fact]
        public void LettersGoToEachAddresseeAndAreReadAndDeleted()
        {
            var letters = Get<LetterService>();
            var sender = NewUser();
            var first = NewUser();
            var second = NewUser();
            // The text contains '+', '=', '&' and spaces, which UrlEncode rewrites, so the
            // assertions below show that SendLetter URL-decodes its input. It is also longer than
            // 45 characters, which forces the shortened subject.
            var text = "C++ 和 1+1=2 " + new string('长', 40) + " 信 & 完";

            // Addressees come as a comma-separated ID list, and each addressee gets a copy of its
            // own.
            letters.SendLetter(sender, first.ID + "," + second.ID, HttpUtility.UrlEncode(text));
            var letter = Assert.Single(letters.GetLetter(second, LetterBoxType.Inbox));
            Assert.Equal(text.Substring(0, 45) + "...", letter.subject);
            Assert.Equal(text, letter.content);
            Assert.Equal(sender.ID, letter.FromID);
            // Here the third argument is the subject, passed URL-encoded and stored decoded, as
            // the assertion further down shows; "x" is the content.
            letters.SendLetter(sender, first.ID.ToString(), "%E7%AC%AC%E4%BA%8C%E5%B0%81", "x");

            // The outbox holds one entry per delivered copy: two from the first send plus one from
            // the second gives 3.
            Assert.Equal(3, letters.GetTotalCount(sender, LetterBoxType.Outbox));
            Assert.Equal(0, letters.GetTotalCount(sender, LetterBoxType.Inbox));
            Assert.Equal(2, letters.GetTotalCount(first, LetterBoxType.Inbox));
            Assert.Equal(2, letters.GetNewLetterCount(first));
            var latest = Assert.Single(letters.GetLetter(first, LetterBoxType.Inbox, 0, 1));
            Assert.Equal("第二封", latest.subject);
            var earlier = Assert.Single(letters.GetLetter(first, LetterBoxType.Inbox, 1, 1));

            letters.ChangeReadState(latest.ID, ReadState.Read);
            Assert.Equal(1, letters.GetNewLetterCount(first));
            letters.ChangeReadState(new[] { latest.ID, earlier.ID }, ReadState.Read);
            Assert.Equal(0, letters.GetNewLetterCount(first));
            // Read state can be set back to unread, which raises the count again.
            letters.ChangeReadState(latest.ID, ReadState.Unread);
            Assert.Equal(1, letters.GetNewLetterCount(first));

            letters.DeleteLetter(latest.ID);
            Assert.Equal(earlier.ID, Assert.Single(letters.GetLetter(first, LetterBoxType.Inbox)).ID);
            letters.DeleteLetter(new[] { earlier.ID, letter.ID });
            // Once all three delivered letters are deleted, the sender's outbox count is zero as
            // well, so the outbox and the inboxes count the same letters.
            Assert.Equal(0, letters.GetTotalCount(sender, LetterBoxType.Outbox));
        }
    }
}
