/*
 * Registers which repository class Ninject builds for each of 28 repository interfaces. Ninject
 * calls Load when the module is added to a kernel, and a later request for an interface then gets
 * the class bound here. No scope is set, so Ninject's default transient scope applies and each
 * request creates a new repository.
 */
using Ninject.Modules;

namespace RenneDor.Dornevik.DataProvider
{
    /// <summary>
    /// Binds each repository interface to its PostgreSQL class.
    /// </summary>
    public class DataProviderBindingModule : NinjectModule
    {
        public override void Load()
        {
            this.Bind<IAccountRepository>().To<AccountRepository>();
            this.Bind<IApproveRepository>().To<ApproveRepository>();
            this.Bind<IAuthRepository>().To<AuthRepository>();
            this.Bind<IBlogRepository>().To<BlogRepository>();
            this.Bind<IBlogTypeRepository>().To<BlogTypeRepository>();
            this.Bind<ICommentRepository>().To<CommentRepository>();
            this.Bind<IFeedRepository>().To<FeedRepository>();
            this.Bind<IFriendGroupRepository>().To<FriendGroupRepository>();
            this.Bind<IFriendRepository>().To<FriendRepository>();
            this.Bind<IGameAreaRepository>().To<GameAreaRepository>();
            this.Bind<IGameRepository>().To<GameRepository>();
            this.Bind<IHzPyRepository>().To<HzPyRepository>();
            this.Bind<ILetterRepository>().To<LetterRepository>();
            this.Bind<IMessageBoardRepository>().To<MessageBoardRepository>();
            this.Bind<IMessageRepository>().To<MessageRepository>();
            this.Bind<IModuleRepository>().To<ModuleRepository>();
            this.Bind<IMoodRepository>().To<MoodRepository>();
            this.Bind<IOrgRepository>().To<OrgRepository>();
            this.Bind<IPhotoRepository>().To<PhotoRepository>();
            this.Bind<IRoleRepository>().To<RoleRepository>();
            this.Bind<IServerNewsRepository>().To<ServerNewsRepository>();
            this.Bind<IServerRepository>().To<ServerRepository>();
            this.Bind<ISharedRepository>().To<SharedRepository>();
            this.Bind<ISuggestRepository>().To<SuggestRepository>();
            this.Bind<ITagRelationRepository>().To<TagRelationRepository>();
            this.Bind<ITagRepository>().To<TagRepository>();
            this.Bind<IUserCustomTagRepository>().To<UserCustomTagRepository>();
            // A second Bind for an interface already listed adds another binding, and a plain
            // request for it then fails as ambiguous.
            this.Bind<IVisitedRepository>().To<VisitedRepository>();
        }
    }
}
