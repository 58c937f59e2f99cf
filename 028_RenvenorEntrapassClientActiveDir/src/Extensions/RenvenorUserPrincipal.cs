using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Linq;
using ApplicationFramework.Extensions;
using Renvenor.Entrapass.Client.ActiveDirectory.Constants;
using Renvenor.Entrapass.Client.ActiveDirectory.Models;

namespace Renvenor.Entrapass.Client.ActiveDirectory.Extensions
{
    /// <summary>
    /// Wraps either a bound entry's properties or a search result's properties; exactly one of the
    /// two is set.
    /// </summary>
    public class RenvenorUserPrincipal
    {
        private readonly PropertyCollection _propertyCollection;
        private readonly ResultPropertyCollection _resultPropertyCollection;
        private readonly string _samAccountName;
        private DateTime? _changedFromGroupDateTime;
        private DateTime? _removedFromGroupDateTime;

        public static IEqualityComparer<RenvenorUserPrincipal> DistinguishedNameComparer
        {
            get { return DistinguishedNameComparerInstance; }
        }

        public RenvenorUserPrincipal(PropertyCollection propertyCollection, string samAccountName)
        {
            _propertyCollection = propertyCollection;
            _resultPropertyCollection = null;
            _samAccountName = samAccountName;
        }

        public RenvenorUserPrincipal(ResultPropertyCollection resultPropertyCollection)
        {
            _propertyCollection = null;
            _resultPropertyCollection = resultPropertyCollection;
            _samAccountName = string.Empty;
        }

        /// <summary>
        /// Search results are checked first; if neither collection is set the call throws.
        /// </summary>
        private T GetProperty<T>(string propertyName)
        {
            if (_resultPropertyCollection != null)
            {
                var propResults = _resultPropertyCollection[propertyName];
                // A missing attribute yields default(T), so value-type properties read as 0 or
                // false when absent.
                return propResults.SelectOrDefault(
                    (values) => values.Cast<T>().FirstOrDefault());
            }
            if (_propertyCollection != null)
            {
                var prop = _propertyCollection[propertyName];
                return prop.SelectOrDefault(
                    (values) => values.Cast<T>().FirstOrDefault());
            }

            throw new NotSupportedException("None of the inner properties have been filled.");
        }

        /// <summary>
        /// Accepts a photo stored as one byte array or as an object array whose first item is the
        /// bytes; anything else gives null.
        /// </summary>
        private byte[] GetImageSafe(string attribute)
        {
            var value = GetProperty<Object>(attribute);
            var image = value as byte[];
            if (image != null) return image;
            var container = value as object[];
            if (container == null) return null;
            if (container.None()) return null;
            var actualValue = container.First();
            return actualValue as byte[];
        }

        /// <summary>
        /// Returns a large integer attribute as the COM interface, whether it arrives as that
        /// interface or as a 64-bit number.
        /// </summary>
        private ActiveDs.IADsLargeInteger GetLargeInteger(string attribute)
        {
            var value = GetProperty<Object>(attribute);
            if (value is long)
            {
                var number = (long)value;
                return new ActiveDs.LargeInteger
                {
                    HighPart = (int)(number >> 32),
                    LowPart = unchecked((int)number)
                };
            }
            return value as ActiveDs.IADsLargeInteger;
        }

        public string DisplayName => GetProperty<string>(LdapAttributes.DisplayName);


        public string DistinguishedName => GetProperty<string>(LdapAttributes.DistinguishedName);

        public string UserPrincipalName
        {
            get
            {
                var upn = GetProperty<string>(LdapAttributes.UserPrincipalName);
                if (upn == null) return string.Empty;
                return upn.Split('@').First();
            }
        }

        public string SamAccountName => GetProperty<string>(LdapAttributes.SamAccountName);

        public int UserAccountControl => GetProperty<int>(LdapAttributes.UserAccountControl);
        
        public DateTime? PwdLastSet
        {
            get
            {
                var largeIntegerToAdDateTime = new ADDateTime(GetLargeInteger(LdapAttributes.PwdLastSet));

                return largeIntegerToAdDateTime.AsDateTime;
            }
        }

        public DateTime? AccountExpires
        {
            get
            {
                var adDateTime = new ADDateTime(GetLargeInteger(LdapAttributes.AccountExpires));

                return adDateTime.AsDateTime;
            }
        }

        public byte[] JpegPhoto => GetImageSafe(LdapAttributes.JpegPhoto);

        public byte[] ThumbnailPhoto => GetImageSafe(LdapAttributes.ThumbnailPhoto);

        public string Mail => GetProperty<string>(LdapAttributes.Mail);

        /// <summary>
        /// A user counts as deleted when metadata shows removal from the group or the isDeleted
        /// attribute is true; without metadata only the attribute decides.
        /// </summary>
        public bool IsDeleted => !(IsStillInAGroup ?? true) || GetProperty<bool>(LdapAttributes.IsDeleted);

        /// <summary>
        /// Throws if objectGUID is absent, because the Guid constructor rejects a null array.
        /// </summary>
        public Guid ObjectGuid => new Guid(GetProperty<byte[]>(LdapAttributes.ObjectGuid));

        public string MemberOf => GetProperty<string>(LdapAttributes.MemberOf);

        /// <summary>
        /// Empty when built from a search result.
        /// </summary>
        public string GroupName => _samAccountName;

        /// <summary>
        /// Throws on cast if whenChanged is not returned as a DateTime.
        /// </summary>
        public DateTime WhenChanged => GetProperty<DateTime>(LdapAttributes.WhenChanged).ToLocalTime();

        /// <summary>
        /// represents the last time any change was made to the 'group member'
        /// </summary>
        public DateTime? ChangedFromGroupDateTime => _changedFromGroupDateTime;

        /// <summary>
        /// represents the datetime the 'group member' was removed from the group
        /// </summary>
        public DateTime? RemovedFromGroupDateTime => _removedFromGroupDateTime;

        /// <summary>
        /// Determines whether any member is still in the specified group and has NOT been removed
        /// </summary>
        public bool? IsStillInAGroup
        {
            get
            {
                // if no meta data is present, we cannot tell when something has been deleted. We'll have to do 
                // a full sync
                if (RemovedFromGroupDateTime == null || ChangedFromGroupDateTime == null) return null;

                // if the removed date time property is greater than the changed property,
                // then the object has been removed from this group
                return RemovedFromGroupDateTime < ChangedFromGroupDateTime;
            }
        }


        /// <summary>
        /// Determines if the user profile has been modified since the given last sync date
        /// </summary>
        /// <param name="lastSyncDate"></param>
        /// <returns></returns>
        public bool HasBeenModifiedSinceDate(DateTime lastSyncDate)
        {
            // Both sides go to local time so a UTC lastSyncDate compares correctly; an Unspecified
            // kind is treated as UTC by ToLocalTime.
            return this.WhenChanged.ToLocalTime() > lastSyncDate.ToLocalTime();
        }


        /// <summary>
        /// Method to inject additional meta data about the operator. This is stuff like when they were added/removed
        /// from a group, what, or if they were deleted
        /// </summary>
        /// <param name="metaData"></param>
        public void InjectMetaData(RenvenorGroupPrincipalMetaData metaData)
        {
            // Overwrites any earlier metadata, so the last injected group wins.
            _changedFromGroupDateTime = metaData.ChangedFromGroupDateTime;
            _removedFromGroupDateTime = metaData.RemovedFromGroupDateTime;
        }

        private static readonly IEqualityComparer<RenvenorUserPrincipal> DistinguishedNameComparerInstance =
            new DistinguishedNameEqualityComparer();

        private sealed class DistinguishedNameEqualityComparer : IEqualityComparer<RenvenorUserPrincipal>
        {
            public bool Equals(RenvenorUserPrincipal x, RenvenorUserPrincipal y)
            {
                if (ReferenceEquals(x, y)) return true;
                if (ReferenceEquals(x, null)) return false;
                if (ReferenceEquals(y, null)) return false;
                // Instances of different runtime types are never equal, even with the same DN.
                if (x.GetType() != y.GetType()) return false;
                // DNs are compared case-sensitively, so the same DN in different case counts as
                // two users.
                return string.Equals(x.DistinguishedName, y.DistinguishedName, StringComparison.InvariantCulture);
            }

            public int GetHashCode(RenvenorUserPrincipal obj)
            {
                // Must use the same comparer as Equals so equal DNs hash alike.
                return StringComparer.InvariantCulture.GetHashCode(obj.DistinguishedName);
            }
        }
    }
}
