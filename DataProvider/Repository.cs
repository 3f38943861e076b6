using System.Data;
using Npgsql;
using RenneDor.Dornevik.Core.Common;

namespace RenneDor.Dornevik.DataProvider
{
    /// <summary>
    /// Base of the PostgreSQL repositories: each call opens its own connection from the
    /// ConnectionString setting; the queries run through Dapper.
    /// </summary>
    public abstract class Repository
    {
        protected IDbConnection Open()
        {
            var connection = new NpgsqlConnection(AppSettings.ConnectionString);
            connection.Open();
            return connection;
        }
    }
}
