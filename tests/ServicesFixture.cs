using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.SessionState;
using Dapper;
using Ninject;
using Npgsql;
using RenneDor.Dornevik.BusinessObjects;
using RenneDor.Dornevik.BusinessServices;
using RenneDor.Dornevik.Core.Common;
using RenneDor.Dornevik.DataProvider;
using Xunit;

namespace RenneDor.Dornevik.Tests
{
    /// <summary>
    /// Reloads schema.sql into the database and builds the kernel as the program does.
    /// </summary>
    public class ServicesFixture
    {
        public IKernel Kernel { get; private set; }

        public ServicesFixture()
        {
            var schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql"));
            using (var db = new NpgsqlConnection(AppSettings.ConnectionString))
            {
                db.Open();
                new NpgsqlCommand(schema, db).ExecuteNonQuery();
            }
            Kernel = new StandardKernel(new DorbeRioServiceBindingModule(), new DataProviderBindingModule());
        }
    }

    [CollectionDefinition("services")]
    public class ServicesCollection : ICollectionFixture<ServicesFixture>
    {
    }

    /// <summary>
    /// Each test runs in a new request of the web host, with an empty in-process session.
    /// </summary>
    [Collection("services")]
    public abstract class ServiceTest
    {
        protected readonly IKernel Kernel;

        protected ServiceTest(ServicesFixture fixture)
        {
            Kernel = fixture.Kernel;
            // Mono's System.Web puts its web.config reader in place of App.config's, and outside a
            // web server that reader finds no settings: App.config stays the host's configuration.
            var configSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            var appConfig = configSystem.GetValue(null);
            var ctx = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(TextWriter.Null));
            SessionStateUtility.AddHttpSessionStateToContext(ctx, new HttpSessionStateContainer("id", new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            HttpContext.Current = ctx;
            configSystem.SetValue(null, appConfig);
        }

        /// <summary>Sets up rows that no service of these jobs writes, and reads rows back for checks.</summary>
        public static List<T> Sql<T>(string sql, object param = null)
        {
            using (var db = new NpgsqlConnection(AppSettings.ConnectionString))
            {
                return db.Query<T>(sql, param).ToList();
            }
        }

        protected static string Unique(string name)
        {
            return name + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        protected T Get<T>()
        {
            return Kernel.Get<T>();
        }

        /// <summary>Registers a new account with an address of its own.</summary>
        protected AccountContract NewUser(string trueName = "玩家")
        {
            var email = Guid.NewGuid().ToString("N") + "@user.test";
            return Get<AccountService>().Register(new AccountContract { Email = email, Password = "secret", TrueName = trueName });
        }

        /// <summary>Signs the account in, as the web front end does after ValidateUser.</summary>
        protected AccountContract SignIn(AccountContract account)
        {
            Get<ContextService>().User = account;
            return account;
        }
    }
}
