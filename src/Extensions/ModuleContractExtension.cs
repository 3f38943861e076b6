/*
 * Turns Module entities into ModuleContract objects, one at a time or as a whole list.
 */
using System;
using System.Collections.Generic;
using RenneDor.Dornevik.BusinessObjects;
using RenneDor.Dornevik.BusinessObjects.Enumeration;
using RenneDor.Dornevik.Core.Validations;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.BusinessServices.Extensions
{
    public static class ModuleContractExtension
    {
        public static ModuleContract ToModuleContract(this Module module)
        {
            ValidationUtility.IsNullValidate(module);
            // Enum.ToObject does not reject a number that ModuleType does not define, so an
            // unknown module type reaches the contract as that raw number.
            return new ModuleContract()
            {
                ID = module.ID,
                Icon = module.Icon,
                Name = module.Name,
                Type = (ModuleType)Enum.ToObject(typeof(ModuleType), module.Type),
                Description = module.Description,
                EntryPoint = module.EntryPoint
            };
        }

        public static List<ModuleContract> ConvertToModuleContractList(this List<Module> modules)
        {
            var returnLst = new List<ModuleContract>();
            // Output keeps the input order. A null list makes the foreach throw, and each element
            // still passes the null check in ToModuleContract.
            foreach (var item in modules)
            {
                returnLst.Add(item.ToModuleContract());
            }
            return returnLst;
        }
    }
}
