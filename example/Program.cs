using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.SessionState;
using Ninject;
using RenneDor.Dornevik.BusinessObjects;
using RenneDor.Dornevik.BusinessServices;
using RenneDor.Dornevik.DataProvider;

namespace RenneDor.Dornevik.Example
{
    /// <summary>
    /// Registers two users, gives each a game role, makes them friends and prints the second user's feed.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            var kernel = new StandardKernel(new DorbeRioServiceBindingModule(), new DataProviderBindingModule());

            // The web host's part: a request with an in-process session. Mono's System.Web puts
            // its web.config reader in place of App.config's, so App.config is put back.
            var configSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            var appConfig = configSystem.GetValue(null);
            var ctx = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(TextWriter.Null));
            SessionStateUtility.AddHttpSessionStateToContext(ctx, new HttpSessionStateContainer("id", new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            HttpContext.Current = ctx;
            configSystem.SetValue(null, appConfig);

            var accounts = kernel.Get<AccountService>();
            var friends = kernel.Get<FriendService>();
            var first = accounts.Register(new AccountContract { Email = Guid.NewGuid().ToString("N") + "@example.test", Password = "secret", TrueName = "小明" });
            var second = accounts.Register(new AccountContract { Email = Guid.NewGuid().ToString("N") + "@example.test", Password = "secret", TrueName = "小红" });

            // feeds name users by their game role: each creates one while signed in, as on the role page
            var context = kernel.Get<ContextService>();
            context.User = first;
            kernel.Get<RoleService>().CreateRoleNotOrgId("剑客", first.ID, 0, 0, "");
            context.User = second;
            kernel.Get<RoleService>().CreateRoleNotOrgId("法师", second.ID, 0, 0, "");

            friends.AddFriend(first.ID, second.ID);
            friends.Through(second.ID, first.ID, "你好");

            foreach (var feed in kernel.Get<FeedService>().FindAllFeeds(second.ID))
            {
                Console.WriteLine("{0:yyyy-MM-dd HH:mm} {1} {2}", feed.CreateDate, feed.Type, feed.Content);
            }
        }
    }
}
