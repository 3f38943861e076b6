/*
 * Passes module calls on to an injected IModuleRepository and converts the returned entities into
 * ModuleContract objects through extension methods.
 */
using System.Collections.Generic;
using RenneDor.Dornevik.BusinessObjects;
using RenneDor.Dornevik.BusinessServices.Extensions;
using RenneDor.Dornevik.DataProvider;

namespace RenneDor.Dornevik.BusinessServices
{
    public class ModuleService
    {
        private readonly IModuleRepository moduleRepository;

        /// <summary>
        /// Leaves moduleRepository null, so any method called on an instance built this way throws
        /// NullReferenceException.
        /// </summary>
        public ModuleService()
        {
        }

        public ModuleService(IModuleRepository moduleRepository)
        {
            this.moduleRepository = moduleRepository;
        }

        public void AddModuleForUser(ModuleContract module, AccountContract account)
        {
            // Only the two IDs are passed on; the rest of each contract is ignored.
            moduleRepository.AddModuleForUser(module.ID, account.ID);
        }

        public ModuleContract GetModuleByModuleId(int moduleId)
        {
            var moduleEntity = moduleRepository.GetModuleByModuleId(moduleId);
            // A null entity from the repository is handed to ToModuleContract as it is.
            return moduleEntity.ToModuleContract();
        }

        public List<ModuleContract> GetAllModules()
        {
            var modules = moduleRepository.GetAllModules();
            return modules.ConvertToModuleContractList();
        }

        public List<ModuleContract> GetModulesByUserId(int userId)
        {
            var modules = moduleRepository.GetModulesByUserId(userId);
            return modules.ConvertToModuleContractList();
        }
    }
}
