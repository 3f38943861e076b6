/*
 * Maps Org entities, either directly or through a UserOrgMap, to OrgContract objects.
 */
using RenneDor.Dornevik.BusinessObjects;
using RenneDor.Dornevik.Core.Validations;
using System;
using System.Data.Linq;
using System.Linq;
using RenneDor.Dornevik.DataEntities;

namespace RenneDor.Dornevik.BusinessServices.Extensions
{
    public static class OrgExtension
    {
        public static OrgContract ToOrgContract(this Org org)
        {
            ValidationUtility.IsNullValidate(org);

            var contract = new OrgContract();
            contract.ID = org.ID;
            contract.Name = org.Name;
            contract.Description = org.Description;
            contract.Announcements = org.Announcements;
            // Creator becomes a placeholder AccountContract that holds only the creator's ID.
            contract.Creator = new AccountContract();
            contract.Creator.ID = org.Creator;
            contract.CreateDate = org.CreateDate;
            contract.orgUrl = org.Url;
            // Both name lists come from related collections. If reading one throws
            // ObjectDisposedException, which LINQ to SQL deferred loading does once its
            // DataContext is disposed, that list is set to null. Callers must therefore accept
            // null for ServerNames or GameNames.
            try
            {
                contract.ServerNames = (from p in org.OrgServerMap select p.ServerName).ToList();
            }
            catch (ObjectDisposedException)
            {
                contract.ServerNames = null;
            }
            try
            {
                contract.GameNames = (from p in org.OrgGameMaps select p.GameName).ToList();
            }
            catch (ObjectDisposedException)
            {
                contract.GameNames = null;
            }
            return contract;
        }

        public static OrgContract ToOrgContract(this UserOrgMap map)
        {
            // Passes map.Org to the overload above, so its null check and disposed-context
            // handling apply here too.
            return ToOrgContract(map.Org);
        }

    }
}
