using System.Collections.Generic;
using System.Data;
using System.Linq;
using Dapper;
using Npgsql;
using RenneDor.Dornevik.Core.Common;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    /// <summary>
    /// Base of the PostgreSQL repositories: each call opens its own connection from the
    /// ConnectionString setting; the queries run through Dapper with every value a parameter.
    /// </summary>
    public abstract class Repository
    {
        protected IDbConnection Open()
        {
            var connection = new NpgsqlConnection(AppSettings.ConnectionString);
            connection.Open();
            return connection;
        }

        protected List<T> Query<T>(string sql, object param = null)
        {
            using (var db = Open())
            {
                return db.Query<T>(sql, param).ToList();
            }
        }

        /// <summary>The first row, or null (default) when there is none.</summary>
        protected T Single<T>(string sql, object param = null)
        {
            using (var db = Open())
            {
                return db.QueryFirstOrDefault<T>(sql, param);
            }
        }

        protected int Execute(string sql, object param = null)
        {
            using (var db = Open())
            {
                return db.Execute(sql, param);
            }
        }

        /// <summary>A count, a returned id or any other single value.</summary>
        protected T Scalar<T>(string sql, object param = null)
        {
            using (var db = Open())
            {
                return db.ExecuteScalar<T>(sql, param);
            }
        }

        /// <summary>
        /// Inserts the entity's plain columns into the table named as its class (or table) and
        /// sets its new ID; an ID already set is stored as it is.
        /// </summary>
        protected int Insert<T>(T entity, string table = null)
        {
            var id = typeof(T).GetProperties().First(p => p.Name.ToLower() == "id");
            var columns = Columns<T>().Where(c => c != id.Name || (int)id.GetValue(entity) != 0).ToList();
            var sql = string.Format("insert into {0} ({1}) values ({2}) returning {3}", table ?? typeof(T).Name,
                string.Join(", ", columns), string.Join(", ", columns.Select(c => "@" + c)), id.Name);
            var newId = Scalar<int>(sql, entity);
            id.SetValue(entity, newId);
            return newId;
        }

        /// <summary>Writes every plain column of the entity to its row, found by ID.</summary>
        protected bool Update<T>(T entity, string table = null)
        {
            var id = typeof(T).GetProperties().First(p => p.Name.ToLower() == "id").Name;
            var sql = string.Format("update {0} set {1} where {2} = @{2}", table ?? typeof(T).Name,
                string.Join(", ", Columns<T>().Where(c => c != id).Select(c => c + " = @" + c)), id);
            return Execute(sql, entity) > 0;
        }

        private static IEnumerable<string> Columns<T>()
        {
            return typeof(T).GetProperties()
                .Where(p => p.PropertyType.IsValueType || p.PropertyType == typeof(string))
                .Select(p => p.Name);
        }

        /// <summary>
        /// Users as callers read them: each with its GameRole rows (with Game and Server), its
        /// Profile and its Contact. The where clause names the table Users as u.
        /// </summary>
        protected List<User> Users(string where, object param = null)
        {
            var users = Query<User>("select u.* from Users u " + where, param);
            return FillUsers(users);
        }

        protected User SingleUser(string where, object param = null)
        {
            return Users(where, param).FirstOrDefault();
        }

        protected List<User> FillUsers(List<User> users)
        {
            if (users.Count == 0)
            {
                return users;
            }
            var ids = users.Select(u => u.ID).Distinct().ToArray();
            var roles = Query<GameRole>("select * from GameRole where userId = any(@ids) order by ID", new { ids });
            var games = Query<Game>("select * from Game where ID = any(@ids)", new { ids = roles.Select(r => r.GameId).ToArray() }).ToDictionary(g => g.ID);
            var servers = Query<Server>("select * from Server where ID = any(@ids)", new { ids = roles.Select(r => r.ServerId).ToArray() }).ToDictionary(s => s.ID);
            var profiles = Query<Profile>("select * from Profile where UserId = any(@ids)", new { ids }).ToDictionary(p => p.UserId);
            var contacts = Query<Contact>("select * from Contact where UserId = any(@ids)", new { ids }).ToDictionary(c => c.UserId);
            foreach (var user in users)
            {
                foreach (var role in roles.Where(r => r.userId == user.ID))
                {
                    Game game;
                    Server server;
                    role.Game = games.TryGetValue(role.GameId, out game) ? game : null;
                    role.Server = servers.TryGetValue(role.ServerId, out server) ? server : null;
                    user.GameRole.Add(role);
                }
                Profile profile;
                Contact contact;
                user.Profile = profiles.TryGetValue(user.ID, out profile) ? profile : null;
                user.Contact = contacts.TryGetValue(user.ID, out contact) ? contact : null;
            }
            return users;
        }
    }
}
