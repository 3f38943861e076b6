using System;
using System.Collections.Generic;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.DataProvider
{
    public class ModuleRepository : Repository, IModuleRepository
    {
        public void AddModuleForUser(int moduleId, int userId)
        {
            throw new NotImplementedException();
        }

        public Module GetModuleByModuleId(int moduleId)
        {
            throw new NotImplementedException();
        }

        public List<Module> GetAllModules()
        {
            throw new NotImplementedException();
        }

        public List<Module> GetModulesByUserId(int userId)
        {
            throw new NotImplementedException();
        }
    }
}
