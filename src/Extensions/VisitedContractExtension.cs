/*
 * Copies a Visited data entity field by field into a new VisitedContract. The stored integer
 * CIdType is converted to the CIdType enum, and VisitedTime becomes VisitedDate.
 */
using RenneDor.Dornevik.BusinessObjects;
using RenneDor.Dornevik.BusinessObjects.Enumeration;
using RenneDor.Dornevik.DataEntities;
using System;
using System.Web;

namespace RenneDor.Dornevik.BusinessServices.Extensions
{
    public static class VisitedContractExtension
    {
        /// <summary>
        /// Visited转换成到VisitedContract
        /// </summary>
        /// <param name="visited">Visited</param>
        /// <returns>VisitedContract</returns>
        public static VisitedContract ToVisitedContract(this Visited visited)
        {
            // A null visited throws NullReferenceException as soon as its first property is read
            // here. Enum.ToObject passes an undefined stored CIdType through as an unnamed enum
            // value rather than rejecting it.
            VisitedContract visitedContract = new VisitedContract
            {
                Id = visited.ID,
                UserID = visited.UserId,
                UserName = visited.UserName,
                VisitedUserID = visited.VisitedUserID,
                VisitedUserName = visited.VisitedUserName,
                CId = visited.CId,
                CIdType = (CIdType)Enum.ToObject(typeof(CIdType), visited.CIdType),
                VisitedDate = visited.VisitedTime
            };
            
            // Each call builds a fresh contract, so changes to it never reach the Visited entity.
            return visitedContract;
        }
    }
}
