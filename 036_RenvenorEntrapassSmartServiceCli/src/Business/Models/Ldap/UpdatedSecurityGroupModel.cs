/*
 * Holds a directory ID, an integer Updated value and two string collections of user and operator
 * security group names. All of them are kept in ModelBase's name-keyed property store.
 */
using System.Collections.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Ldap
{
    public class UpdatedSecurityGroupModel : ModelBase
    {
        public int ActiveDirectoryID
        {
            get { return GetProperty<int>(nameof(ActiveDirectoryID)); }
            set { SetProperty(value, nameof(ActiveDirectoryID)); }
        }

        /// <summary>
        /// Updated is an int rather than a bool; nothing here gives meaning to its values.
        /// </summary>
        public int Updated
        {
            get { return GetProperty<int>(nameof(Updated)); }
            set { SetProperty(value, nameof(Updated)); }
        }

        public ICollection<string> UserSecurityGroups
        {
            get { return GetProperty<ICollection<string>>(nameof(UserSecurityGroups)); }
            set { SetProperty(value, nameof(UserSecurityGroups)); }
        }

        public ICollection<string> OperatorSecurityGroups
        {
            get { return GetProperty<ICollection<string>>(nameof(OperatorSecurityGroups)); }
            set { SetProperty(value, nameof(OperatorSecurityGroups)); }
        }
    }
}
