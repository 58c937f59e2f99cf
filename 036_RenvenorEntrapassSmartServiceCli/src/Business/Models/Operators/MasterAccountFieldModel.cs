/*
 * Describes a master account together with the accounts grouped under it, and each
 * AccountFieldModel in Accounts can name it back through its MasterAccountId. Properties read and
 * write through ModelBase's GetProperty and SetProperty.
 */
using System.Collections.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Operators
{
    public class MasterAccountFieldModel : ModelBase
    {
        public int Id
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public ComponentType Component
        {
            get => GetProperty<ComponentType>();
            set => SetProperty(value);
        }

        public string Description
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Any sequence can be assigned here, including null or a deferred query, so callers should
        /// not assume a list.
        /// </summary>
        public IEnumerable<AccountFieldModel> Accounts
        {
            get => GetProperty<IEnumerable<AccountFieldModel>>();
            set => SetProperty(value);
        }
    }
}
