/*
 * Converts message-board entities into contracts with their responses attached, and maps a
 * message-board type to the comment type under which those responses are stored.
 */
namespace RenneDor.Dornevik.BusinessServices.Extensions
{
	using System.Collections.Generic;
	using RenneDor.Dornevik.BusinessObjects;
	using RenneDor.Dornevik.BusinessObjects.Enumeration;
	using RenneDor.Dornevik.DataEntities;

	/// <summary>
	/// 留言板扩展方法
	/// </summary>
	public static class MessageBoardExtension
	{
		/// <summary>
		/// Each message costs one FindComments call to load its responses. With a null org,
		/// OrgCreator is -1 and OrgName is empty; otherwise every message in the list gets the same
		/// org's creator id and name.
		/// </summary>
		public static List<MessageBoardContract> ConvertToMessageBoardContract(this List<MessageBoard> MessageBoardList, CommentType commType, CommentService commentService, OrgContract org)
		{
			List<MessageBoardContract> list = new List<MessageBoardContract>();
			MessageBoardContract msgBoardContract = new MessageBoardContract();
			//循环数据绑定留言板
			foreach (MessageBoard msgBoard in MessageBoardList)
			{
				msgBoardContract = new MessageBoardContract();
				msgBoardContract.ID = msgBoard.ID;
				msgBoardContract.IsNew = msgBoard.IsNew;
				msgBoardContract.SentDate = msgBoard.SentDate;
				msgBoardContract.FromUser = msgBoard.FromUser;
				msgBoardContract.Content = msgBoard.Content;
				msgBoardContract.Response = commentService.FindComments(msgBoard.ID, commType);
				msgBoardContract.OrgCreator = org != null ? org.Creator.ID : -1;
				msgBoardContract.OrgName = org != null ? org.Name : "";
				list.Add(msgBoardContract);
			}
			return list;
		}

		/// <summary>
		/// 比较留言类型
		/// </summary>
		/// <param name="msgBoradType"></param>
		/// <returns></returns>
		public static CommentType CheckCommentType(this MsgBoardType msgBoradType)
		{
			// Only ByWho maps to WhoMsgBoard; every other MsgBoardType value becomes MsgBoard.
			bool result = (msgBoradType == MsgBoardType.ByWho);
			if (result == true)
			{
				return CommentType.WhoMsgBoard;
			}
			else
			{
				return CommentType.MsgBoard;
			}
		}
	}
}
