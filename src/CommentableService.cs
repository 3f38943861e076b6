/*
 * Base class that gives derived services a shared comment repository and a helper that turns the
 * comments stored for one item into contracts.
 */
namespace RenneDor.Dornevik.BusinessServices
{
	using System;
	using System.Collections.Generic;
	using RenneDor.Dornevik.BusinessObjects;
	using RenneDor.Dornevik.BusinessObjects.Enumeration;
	using RenneDor.Dornevik.BusinessServices.Extensions;
	using RenneDor.Dornevik.DataProvider;

	public abstract class CommentableService
	{
		protected ICommentRepository commentRepository;

		protected CommentableService()
		{
		}

		protected CommentableService(ICommentRepository commentRepository)
		{
			this.commentRepository = commentRepository;
		}

		protected List<CommentContract> FindComments(int id, CommentType commentType)
		{
			// The type name is lowercased before lookup, so CommentType.UserStatus queries
			// "userstatus", matching the form SaveComment writes.
			return this.commentRepository
				.GetComments(id, Enum.GetName(typeof(CommentType), commentType).ToLower())
				.ConvertAll(c => c.ToCommentContract());
		}
	}
}
