/*
 * Wraps one tenant linked to a card for intrusion: a CardUserIntrusionInfo plus the tenant's
 * description, PkData and tenant group description and id. Each value is kept in the base class's
 * value store through GetValue and SetValue, keyed by the property expression. The constructor
 * fills every property from its arguments.
 */
using Renvenor.Entrapass.Business.Models;

namespace Renvenor.Entrapass.ViewModels.Operation.Cards
{
    public class CardIntrusionViewModel : ViewModelBase
    {
        public string TenantDescription
        {

            get { return GetValue(() => TenantDescription); }
            set { SetValue(() => TenantDescription, value); }

        }
        /// <summary>
        /// The window's link command compares this value so that the same tenant is not added twice
        /// to the displayed list.
        /// </summary>
        public string PkData
        {

            get { return GetValue(() => PkData); }
            set { SetValue(() => PkData, value); }

        }
        public string TenantGroupDescription
        {

            get { return GetValue(() => TenantGroupDescription); }
            set { SetValue(() => TenantGroupDescription, value); }

        }
        public string TenantGroupId
        {

            get { return GetValue(() => TenantGroupId); }
            set { SetValue(() => TenantGroupId, value); }
        }

        public CardUserIntrusionInfo CardUserIntrusionInfo
        {
            get { return GetValue(() => CardUserIntrusionInfo); }
            set { SetValue(() => CardUserIntrusionInfo, value); }
        }
        public CardIntrusionViewModel(CardUserIntrusionInfo cardUserIntrusionInfo, string tenantDescription,string pkData,string tenantGroupDescription,string tenantGroupId)
        {
            CardUserIntrusionInfo = cardUserIntrusionInfo;
            TenantDescription = tenantDescription;
            PkData = pkData;
            TenantGroupDescription = tenantGroupDescription;
            TenantGroupId = tenantGroupId;
        }
    }
}
