/*
 * Registers the business services with Ninject so the kernel can build them through their
 * constructors. Nearly every binding maps a concrete class to itself in singleton scope. That
 * means one instance per kernel is shared by all callers, and whatever it receives in its
 * constructor lives as long as it does. The session provider has no scope set, so Ninject's
 * default transient scope gives it a new instance per resolution. The message bus is built once by
 * a factory that attaches its two subscriptions, so messages published on it reach the feed
 * handler and the mail sender.
 */
namespace RenneDor.Dornevik.BusinessServices
{
    using RenneDor.Dornevik.BusinessServices.feed;
    using RenneDor.Dornevik.BusinessServices.mail;
    using RenneDor.Dornevik.TemplateEngine;
    using RenneDor.Dornevik.BusinessServices.EventMessages;
    using RenneDor.Dornevik.Core.EventMessages;
    using RenneDor.Dornevik.DataProvider;
    using RenneDor.Dornevik.MailModule;
    using RenneDor.Dornevik.BusinessServices.Mail;
    using RenneDor.Dornevik.Advertise;

    using Ninject;

    using Ninject.Modules;

    /// <summary>
    /// DorbeRioService服务注入
    /// </summary>
    public class DorbeRioServiceBindingModule : NinjectModule
    {
        /// <summary>
        /// 加载服务
        /// </summary>
        public override void Load()
        {
            // feed相关服务
            this.Bind<FeedStrategyFactory>().ToSelf().InSingletonScope();
            // Singleton scope means FriendService, FeedService and VisitedService are each created
            // on first resolution and then reused, so any state they keep is shared by every
            // caller.
            this.Bind<FriendService>().ToSelf().InSingletonScope();
            this.Bind<FeedService>().ToSelf().InSingletonScope();
            this.Bind<VisitedService>().ToSelf().InSingletonScope();

            // Rss相关服务
            this.Bind<RssService>().ToSelf().InSingletonScope();

            //广告
            this.Bind<AdService>().ToSelf().InSingletonScope();

            //博客相关服务
            this.Bind<BlogService>().ToSelf().InSingletonScope();

            this.Bind<BlogTypeService>().ToSelf().InSingletonScope();

            //授权相关服务
            this.Bind<AuthorizeService>().ToSelf().InSingletonScope();

            //上下文服务
            this.Bind<ContextService>().ToSelf().InSingletonScope();

            // TemplateService is bound singleton like the rest; it is the type the feed strategies
            // and mail generators in this code take as their template engine and call Generate on.
            this.Bind<TemplateService>().ToSelf().InSingletonScope();

            //邮件
            this.Bind<EMailService>().ToSelf().InSingletonScope();

            //工会服务
            this.Bind<OrgService>().ToSelf().InSingletonScope();
            //短信
            this.Bind<MessageService>().ToSelf().InSingletonScope();
            //人物服务
            this.Bind<AccountService>().ToSelf().InSingletonScope();

            //模块服务
            this.Bind<ModuleService>().ToSelf().InSingletonScope();
            //游戏
            this.Bind<GameService>().ToSelf().InSingletonScope();
            //评论
            this.Bind<CommentService>().ToSelf().InSingletonScope();
            //跟好友相关的
            this.Bind<FriendGroupService>().ToSelf().InSingletonScope();

            //心情留言
            this.Bind<MoodService>().ToSelf().InSingletonScope();
            // 服务器服务
            this.Bind<ServerService>().ToSelf().InSingletonScope();
            // 搜索服务
            this.Bind<SearchService>().ToSelf().InSingletonScope();
            //留言板
            this.Bind<MessageBoardService>().ToSelf().InSingletonScope();

            //私信
            this.Bind<LetterService>().ToSelf().InSingletonScope();

            //汉字拼音
            this.Bind<HzPyService>().ToSelf().InSingletonScope();

            //权限
            this.Bind<RoleService>().ToSelf().InSingletonScope();

            //区域
            this.Bind<GameAreaService>().ToSelf().InSingletonScope();

            //公共服务
            this.Bind<SharedService> ().ToSelf ().InSingletonScope ();

            //标签、邮件生成与广告：服务的构造函数要用到
            this.Bind<TagService>().ToSelf().InSingletonScope();
            this.Bind<MailGeneratorFactory>().ToSelf().InSingletonScope();
            this.Bind<AdvertiseProvider>().ToSelf().InSingletonScope();

            //会话与消息总线
            this.Bind<ISessionProvider>().To<DefaultSessionProvider>();
            // Because of InSingletonScope on the binding, this factory lambda runs only on the
            // first resolution; later requests get the same bus with its subscriptions already
            // attached.
            this.Bind<MessageBus>().ToMethod(context =>
            {
                var bus = new MessageBus();
                // The feed repository is resolved from the kernel once, when the bus is built, and
                // the handler keeps that one instance for every AddFeedMessage it handles.
                bus.Subscribe<AddFeedMessage>(new AddFeedHandler(context.Kernel.Get<IFeedRepository>()).Handle);
                // Each mail message is converted with ToMailMessage and handed to MailSender.Send
                // together with the configuration carried on the message itself, not one taken
                // from the kernel.
                bus.Subscribe<ONOMailMessage>(message => MailSender.Send(message.Config, message.Mail.ToMailMessage()));
                return bus;
            }).InSingletonScope();

        }
    }
}
