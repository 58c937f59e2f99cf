/*
 * Shows a fixed list of floor groups and returns the selected one as the window result when the
 * operator confirms.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using System.Windows.Input;
using Renvenor.Entrapass.Business.Models;

namespace Renvenor.Entrapass.ViewModels.Operation.FloorGroup
{
    /// <summary>
    /// The floor group window: closes with OK and the chosen floor group.
    /// </summary>
    public class FloorGroupSelectorViewModel : ChildWindowViewModelBase
    {
        public FloorGroupSelectorViewModel(IEnumerable<LightComponentOfFloorGroupInfo> floorGroups)
        {
            // ToList enumerates the caller's sequence once, here, so later changes to it are not
            // seen.
            FloorGroups = floorGroups.ToList();
        }

        public IEnumerable<LightComponentOfFloorGroupInfo> FloorGroups
        {
            get { return GetValue(() => FloorGroups); }
            private set { SetValue(() => FloorGroups, value); }
        }

        public LightComponentOfFloorGroupInfo SelectedFloorGroup
        {
            get { return GetValue(() => SelectedFloorGroup); }
            set { SetValue(() => SelectedFloorGroup, value); }
        }

        public ICommand SelectCommand
        {
            get
            {
                // The selection is passed to ConfirmAndCloseCommand as the result. The command is
                // enabled only while a floor group is selected; StartWith(false) keeps it disabled
                // until the first selection change.
                return CommandProvider.Get("SelectCommand", builder => builder
                    .Execute(() => ConfirmAndCloseCommand.Execute(SelectedFloorGroup))
                    .CanExecute(this.ObserveProperty(() => SelectedFloorGroup).Select(f => f != null).StartWith(false)));
            }
        }
    }
}
