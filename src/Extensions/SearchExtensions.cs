/*
 * Maps data-provider source types onto business key types, either from the enum itself or from its
 * raw integer value. The int overload converts first and then calls the enum overload, so both
 * share one mapping.
 */
using System;
using RenneDor.Dornevik.BusinessObjects.Enumeration;
using SourceType = RenneDor.Dornevik.DataProvider.Enumeration.SourceType;

namespace RenneDor.Dornevik.BusinessServices.Extensions
{
    public static class SearchExtensions
    {
        public static KeyType MatchKeyType(this SourceType sourceType)
        {
            switch (sourceType)
            {
                case SourceType.User:
                    return KeyType.User;
                
                case SourceType.Org:
                    return KeyType.Org;

                case SourceType.Album:
                    return KeyType.Album;

                case SourceType.Blog:
                    return KeyType.Blog;

                // Any value other than User, Org, Album or Blog falls back to KeyType.Default,
                // including an integer with no named SourceType member.
                default:
                    return KeyType.Default;
                
            }
        }

        public static KeyType MatchKeyType(this int sourceType)
        {
            // Enum.ToObject does not check that the integer is defined, so an unknown number such
            // as 99 becomes an unnamed SourceType and maps to Default instead of throwing.
            var type = (SourceType)(Enum.ToObject(typeof(SourceType), sourceType));
            return type.MatchKeyType();
        }
    }
}
