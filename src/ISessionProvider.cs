/*
 * Hides keyed session storage behind get and set; the default implementation reads and writes the
 * ASP.NET session of the current HTTP request, so it needs a live request.
 */
using System.Web;

namespace RenneDor.Dornevik.BusinessServices
{
    public interface ISessionProvider
    {
        object get(string key);
        void set(string key, object value);
    }

    public class DefaultSessionProvider : ISessionProvider
    {

        public object get(string key)
        {
            return HttpContext.Current.Session[key];
        }

        public void set(string key, object value)
        {
            HttpContext.Current.Session[key] = value;
        }
    }
}
