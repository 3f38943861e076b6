/*
 * An empty test class marked [TestClass], holding no test methods.
 */
namespace RenneDor.Dornevik.BusinessServices.feed
{
    using Microsoft.VisualStudio.TestTools.UnitTesting;

    [TestClass]
    public class DatabaseSetup
    {
        public DatabaseSetup()
        {
        }
    }
}
