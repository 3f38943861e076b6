/*
 * Sends mail by putting messages on a message bus. For each MailParam it reads SMTP settings from
 * AppSettings, asks the factory for a generator matching the param, and wraps the generated mail
 * contract and the settings in an ONOMailMessage. The single-item Send reports the outcome as a
 * status code, and the list overload calls it for each item.
 */
using System;
using System.Collections.Generic;
using RenneDor.Dornevik.BusinessServices.EventMessages;
using RenneDor.Dornevik.Core.EventMessages;
using RenneDor.Dornevik.BusinessServices.Mail;
using RenneDor.Dornevik.Core;
using RenneDor.Dornevik.Core.Common;
using RenneDor.Dornevik.MailModule;

namespace RenneDor.Dornevik.BusinessServices.mail
{
    /// <summary>
    /// EMail服务
    /// </summary>
    public class EMailService
    {
        private MailGeneratorFactory mailGeneratorFactory; //工厂类  生成邮件发送者

        private MessageBus bus;

        public EMailService() { }

        public EMailService(MailGeneratorFactory mailGeneratorFactory, MessageBus bus)
        {
            this.mailGeneratorFactory = mailGeneratorFactory;
            this.bus = bus;
        }

        /// <summary>
        /// 发送Email    
        /// </summary>
        /// <param name="param">视图类(携带发送邮件所需数据)</param>
        /// <returns>状态码（0为失败，1为成功）</returns>
        public virtual int Send(MailParam param)
        {
            // Settings are read again on every call, so a changed AppSettings value applies to the
            // next mail.
            var mailConfig = new MailConfig {Host = AppSettings.EmailHost, Port = AppSettings.EmailPort, Password = AppSettings.EmailPassword, User = AppSettings.EmailUser, EnableSSL = AppSettings.EnableSSL};

            // The factory and generator run outside the try, so exceptions they throw reach the
            // caller instead of becoming the failure code.
            IMailGenerator generator = mailGeneratorFactory.Create(param);

            var msg = new ONOMailMessage {Config = mailConfig, Mail = generator.GetMailContract()};

            try
            {
                // Any exception from the bus turns into the failure code, and the exception itself
                // is dropped.
                bus.Send(msg);
                return DorbeRioErrorMessage.ONO_EMAIL_SUCCESS;
            }
            catch (Exception)
            {

                return DorbeRioErrorMessage.ONO_EMAIL_FAILED;
            }

        }

        /// <summary>
        /// 发送Email     
        /// </summary>
        /// <param name="list">视图类集合(携带发送邮件所需数据)</param>
        public virtual void Send(List<MailParam> list)
        {
            // Each item's status code is ignored. A bus failure does not stop the loop, but an
            // exception from the factory or generator ends it.
            foreach (MailParam param in list)
            {
                Send(param);
            }
        }
    }
}
