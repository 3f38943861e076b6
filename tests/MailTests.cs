/*
 * Tests EMailService: a template-rendered register mail, a list of mails, and the failure codes.
 * Delivered mail is read back from Mailbox by a fresh address per test. To check failure when the
 * server is unreachable, a second AppDomain is started with a copy of the configuration whose
 * EmailPort points elsewhere. There a new Ninject kernel builds its own EMailService.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ninject;
using RenneDor.Dornevik.BusinessServices;
using RenneDor.Dornevik.DataProvider;
using RenneDor.Dornevik.BusinessServices.Mail;
using RenneDor.Dornevik.BusinessServices.mail;
using RenneDor.Dornevik.Core;
using Xunit;

namespace RenneDor.Dornevik.Tests
{
    public class MailTests : ServiceTest
    {
        public MailTests(ServicesFixture fixture) : base(fixture) { }

        private static string NewAddress()
        {
            // A fresh address means Mailbox.Sent only returns mail from the current test.
            return Guid.NewGuid().ToString("N") + "@mail.test";
        }

        private Mailbox Send(MailParam param)
        {
            // Overwrites any ToAddress already on the param.
            param.ToAddress = NewAddress();
            // Send reports its result as an error-message code, not through an exception.
            Assert.Equal(DorbeRioErrorMessage.ONO_EMAIL_SUCCESS, Get<EMailService>().Send(param));
            var mail = Assert.Single(Mailbox.Sent(param.ToAddress));
            return mail;
        }

        [Fact]
        public void RegisterMailArrivesRenderedFromItsTemplate()
        {
            // The Register template is filled with UserName and UserID.
            var register = Send(new MailParam { Category = MailCategory.Register, UserName = "小明", UserID = 42 });
            Assert.Equal("欢迎注册ono!", register.Subject);
            Assert.Contains("小明", register.Body);
            Assert.Contains("用户编号 42", register.Body);
        }

        [Fact]
        public void SendListSendsEach()
        {
            var first = NewAddress();
            var second = NewAddress();
            // The Other-category entry in the middle of the list fails, yet both Invite mails
            // around it are still delivered.
            Get<EMailService>().Send(new List<MailParam>
                {
                    new MailParam { Category = MailCategory.Invite, ToAddress = first, UserName = "a" },
                    new MailParam { Category = MailCategory.Other, ToAddress = NewAddress() },
                    new MailParam { Category = MailCategory.Invite, ToAddress = second, UserName = "b" }
                });

            Assert.Single(Mailbox.Sent(first));
            Assert.Single(Mailbox.Sent(second));
        }

        [Fact]
        public void UnknownCategoryAndUnreachableServerFail()
        {
            var service = Get<EMailService>();
            // The Other category alone returns ONO_EMAIL_FAILED.
            Assert.Equal(DorbeRioErrorMessage.ONO_EMAIL_FAILED, service.Send(new MailParam { Category = MailCategory.Other, ToAddress = NewAddress() }));

            // a host whose settings point at a mail server that does not answer
            var config = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".config");
            // Copies this domain's config file and changes only EmailPort from 2525 to 1.
            File.WriteAllText(config, File.ReadAllText(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile)
                .Replace("\"EmailPort\" value=\"2525\"", "\"EmailPort\" value=\"1\""));
            // The new domain reads the edited config, while this domain keeps its working
            // settings.
            var host = AppDomain.CreateDomain("unreachable", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            try
            {
                // OtherHost derives from MarshalByRefObject, so the call runs inside the other
                // domain through a proxy.
                var sender = (OtherHost)host.CreateInstanceAndUnwrap(typeof(OtherHost).Assembly.FullName, typeof(OtherHost).FullName);
                var address = NewAddress();
                Assert.Equal(DorbeRioErrorMessage.ONO_EMAIL_FAILED, sender.Send(address));
                Assert.Empty(Mailbox.Sent(address));
            }
            finally
            {
                // The domain is unloaded before the temporary config file is deleted.
                AppDomain.Unload(host);
                File.Delete(config);
            }
        }

        public class OtherHost : MarshalByRefObject
        {
            public int Send(string address)
            {
                // The kernel is built inside this domain from the binding modules, so the
                // EMailService it returns reads the edited configuration.
                var kernel = new StandardKernel(new DorbeRioServiceBindingModule(), new DataProviderBindingModule());
                return kernel.Get<EMailService>().Send(new MailParam { Category = MailCategory.Invite, ToAddress = address });
            }
        }
    }
}
