/*
 * Wraps one access level as a selectable list item: two info objects and an IsSelected flag are
 * kept through the base class's GetValue/SetValue store. ItemID is derived on each read from
 * CardSecondaryAccessLevelInfo, so that property must be set before ItemID is read.
 */
using System.Reactive.Linq;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.Models.Interfaces;
using Renvenor.Entrapass.Business.Queries.Cards;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Framework.Resources;
using Renvenor.Entrapass.ViewModels.Commands;
using IRestResponse = Renvenor.Entrapass.Framework.Rest.IRestResponse;

namespace Renvenor.Entrapass.ViewModels.Operation.Cards.AccessLevel
{
    public class AccessLevelItemViewModel : ViewModelBase, IRestrictable
    {
        public LightComponentOfAccessLevelInfo LightComponentOfAccessLevelInfo
        {
            get { return GetValue(() => LightComponentOfAccessLevelInfo); }
            set { SetValue(() => LightComponentOfAccessLevelInfo, value); }
        }

        public CardSecondaryAccessLevelInfo CardSecondaryAccessLevelInfo
        {
            get { return GetValue(() => CardSecondaryAccessLevelInfo); }
            set { SetValue(() => CardSecondaryAccessLevelInfo, value); }
        }

        /// <summary>
        /// Set by AdditionalAccessLevelItemViewModel.SelectedLevel: true on the newly chosen item
        /// and false on the item it replaces.
        /// </summary>
        public bool IsSelected
        {
            get { return GetValue(() => IsSelected); }
            set { SetValue(() => IsSelected, value); }
        }

        /// <summary>
        /// Computed rather than stored, so changing CardSecondaryAccessLevelInfo raises no separate
        /// change notice for ItemID.
        /// </summary>
        public string ItemID
        {
            get
            {
                return CardSecondaryAccessLevelInfo.AccessLevelId;
            }
        }
    }
}
