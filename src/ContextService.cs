/*
 * Holds per-session state: the current user, the visited list, the app and the displayed user are
 * kept in an ISessionProvider under fixed keys rather than in fields, so they last as long as that
 * provider's session. One process-wide instance is created lazily with a DefaultSessionProvider,
 * and the Current setter can swap it for another. Close writes null to each of the four entries.
 */
using System.Collections.Generic;
using RenneDor.Dornevik.BusinessObjects;

namespace RenneDor.Dornevik.BusinessServices
{
    public class ContextService
    {
        /// <summary>
        /// Shared by every caller in the process through Instance and Current.
        /// </summary>
        private static ContextService instance = null;
        private readonly ISessionProvider sessionProvider;

        /// <summary>
        /// Leaves sessionProvider null, so every property on an instance built this way throws
        /// NullReferenceException.
        /// </summary>
        public ContextService()
        {
        }
        public ContextService(ISessionProvider sessionProvider)
        {
            this.sessionProvider = sessionProvider;
        }
        public static ContextService Instance()
        {
            if (null == instance)
                instance = new ContextService(new DefaultSessionProvider());
            return instance;
        }

        public static ContextService Current
        {
            get { return ContextService.Instance(); }
            // Replaces the shared instance; assigning null makes the next Instance call build a
            // default one again.
            set { ContextService.instance = value; }
        }

        /// <summary>
        /// Each entry is read before it is cleared, so an entry that is already null gets no write.
        /// </summary>
        public void Close()
        {
            if (null != User)
            {
                User = null;
            }
            if (null != App)
            {
                App = null;
            }
            if (null != Visiteds)
            {
                Visiteds = null;
            }
            if (null != DisplayUser)
            {
                DisplayUser = null;
            }
        }

        public virtual AccountContract User
        {
            get
            {
                // The key must match the one the setter writes; the stored object is cast back to
                // AccountContract.
                return (AccountContract)sessionProvider.get("CurrentUser");
            }
            set
            {
                sessionProvider.set("CurrentUser", value);
            }

        }

        public virtual List<VisitedContract> Visiteds
        {
            get
            {
                return (List<VisitedContract>)sessionProvider.get("CurrentVisiteds");
            }
            set
            {
                sessionProvider.set("CurrentVisiteds", value);
            }
        }

        public AppContract App
        {
            get
            {
                return (AppContract)sessionProvider.get("CurrentApp");
            }
            set
            {
                sessionProvider.set("CurrentApp", value);
            }
        }

        /// <summary>
        /// 返回个人空间用户
        /// </summary>
        public virtual AccountContract DisplayUser
        {
            get
            {
                return (AccountContract)sessionProvider.get("DisplayUser");
            }
            set
            {
                sessionProvider.set("DisplayUser", value);
            }
        }
    }
}
