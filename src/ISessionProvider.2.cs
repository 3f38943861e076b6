namespace RenneDor.Dornevik.BusinessServices
{
    /// <summary>
    /// Lets services keep values per session without tying them to ASP.NET.
    /// </summary>
    public interface ISessionProvider
    {
        object get(string key);
        void set(string key, object value);
    }
}
