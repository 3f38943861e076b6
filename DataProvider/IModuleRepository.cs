using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    /// <summary>
    /// 模块（Module）及用户所用模块的数据访问
    /// </summary>
    public interface IModuleRepository
    {
        /// <summary>Links the module to the user (a UserModuleMap row), so that it appears in GetModulesByUserId(userId).</summary>
        void AddModuleForUser(int moduleId, int userId);

        Module GetModuleByModuleId(int moduleId);

        /// <summary>Every module, ordered by id.</summary>
        List<Module> GetAllModules();

        /// <summary>The modules linked to the user by UserModuleMap rows, ordered by module id.</summary>
        List<Module> GetModulesByUserId(int userId);
    }
}
