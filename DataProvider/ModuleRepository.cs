/*
 * Links users to modules through UserModuleMap and reads modules, all or per user, ordered by ID.
 */
using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    public class ModuleRepository : Repository, IModuleRepository
    {
        public void AddModuleForUser(int moduleId, int userId)
        {
            // No check for an existing link, so a second call adds a second map row.
            Insert(new UserModuleMap { ModuleId = moduleId, UserId = userId });
        }

        public Module GetModuleByModuleId(int moduleId)
        {
            return Single<Module>("select * from Module where ID = @moduleId", new { moduleId });
        }

        public List<Module> GetAllModules()
        {
            return Query<Module>("select * from Module order by ID");
        }

        public List<Module> GetModulesByUserId(int userId)
        {
            // The in-subquery yields each module once, even when the user has duplicate map rows.
            return Query<Module>("select * from Module where ID in (select ModuleId from UserModuleMap where UserId = @userId) order by ID", new { userId });
        }
    }
}
