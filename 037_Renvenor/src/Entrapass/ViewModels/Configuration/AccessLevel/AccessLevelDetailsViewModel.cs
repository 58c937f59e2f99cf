/*
 * Backs the access level window with bindable properties stored through GetValue/SetValue, two
 * commands, a first-load fetch and Save. On first load it asks the object descriptions service
 * about the access level component type and applies a handler command for the response to this
 * view model. The floor group command opens a picker and writes the chosen group onto the selected
 * door item. Save picks the update, clone or add call from WindowMode and hands the request to
 * SaveAndClose.
 */
using System;
using System.Collections.ObjectModel;
using System.Reactive.Linq;
using System.Windows.Input;
using Indeed.Services;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Enums;
using Renvenor.Entrapass.ViewModels.Commands.AccessLevel;
using Renvenor.Entrapass.ViewModels.Commands.ObjectDescriptions;
using Renvenor.Entrapass.ViewModels.Enums;

namespace Renvenor.Entrapass.ViewModels.Configuration.AccessLevel
{
    /// <summary>
    /// The access level window (add, edit, clone): the access level's names, its doors with their
    /// schedule and floor group (picked from the site's lists). Save sends the access level with its
    /// items and closes with OK once it is stored.
    /// </summary>
    public class AccessLevelDetailsViewModel : ChildWindowViewModelBase
    {
        public AccessLevelInfo CurrentAccessLevel
        {
            get { return GetValue(() => CurrentAccessLevel); }
            set { SetValue(() => CurrentAccessLevel, value); }
        }

        public ChildWindowMode WindowMode
        {
            get { return GetValue(() => WindowMode); }
            set { SetValue(() => WindowMode, value); }
        }

        public string HelpKey
        {
            get { return GetValue(() => HelpKey); }
            set { SetValue(() => HelpKey, value); }
        }

        public ObservableCollection<ScheduleInfo> SchedulesList
        {
            get { return GetValue(() => SchedulesList); }
            set { SetValue(() => SchedulesList, value); }
        }

        public GatewaySiteInfo CurrentGatewaySiteInfo
        {
            get { return GetValue(() => CurrentGatewaySiteInfo); }
            set { SetValue(() => CurrentGatewaySiteInfo, value); }
        }

        public ObservableCollection<LightComponentOfFloorGroupInfo> FloorGroupList
        {
            get { return GetValue(() => FloorGroupList); }
            set { SetValue(() => FloorGroupList, value); }
        }

        public bool IsVisibleFloorGroupItems
        {
            get { return GetValue(() => IsVisibleFloorGroupItems); }
            set { SetValue(() => IsVisibleFloorGroupItems, value); }
        }

        public AccessLevelItemInfo SelectedAccessLevelItem
        {
            get { return GetValue(() => SelectedAccessLevelItem); }
            set { SetValue(() => SelectedAccessLevelItem, value); }
        }

        public string DescriptionPrimaryName
        {
            get { return GetValue(() => DescriptionPrimaryName); }
            set { SetValue(() => DescriptionPrimaryName, value); }
        }

        public string DescriptionSecondaryName
        {
            get { return GetValue(() => DescriptionSecondaryName); }
            set { SetValue(() => DescriptionSecondaryName, value); }
        }

        /// <summary>
        /// Picks the floor group of the selected door in the floor group window.
        /// </summary>
        public ICommand SelectFloorGroupCommand
        {
            get
            {
                return CommandProvider.GetAsync<WindowResultArgs>("SelectFloorGroupCommand",
                    builder => builder.Execute(() => new SelectFloorGroupCommand().Apply(this))
                        .Callback(result =>
                        {
                            // The callback reads SelectedAccessLevelItem when the picker closes,
                            // not when it opened, so the group goes to whichever door is selected
                            // at that moment.
                            var floorGroup = result.Value as LightComponentOfFloorGroupInfo;
                            // Cancel, a value of another type, or no selected door leaves every
                            // item untouched. Example: OK with a floor group and a selected door
                            // sets that door's FloorGroup.
                            if (result.WindowResult == WindowResult.OK && floorGroup != null && SelectedAccessLevelItem != null)
                            {
                                SelectedAccessLevelItem.FloorGroup = floorGroup;
                            }
                        }));
            }
        }

        public ICommand SaveCommand
        {
            // Save can run only when CanExecuteIfIsNotBusy returns true.
            get { return CommandProvider.Get("SaveCommand", builder => builder.Execute(Save).CanExecute(CanExecuteIfIsNotBusy)); }
        }

        /// <summary>
        /// The window's labels are the names the server gives the access levels' descriptions.
        /// </summary>
        protected override void OnLoaded(bool firstLoad)
        {
            // The base handler runs on every load; the fetch below runs only on the first load, so
            // a later load does not ask the server again.
            base.OnLoaded(firstLoad);
            if (firstLoad)
            {
                // The component type number is sent as a string id, together with the logged-in
                // operator's SdKey.
                ServiceProvider.Instance.Resolve<IObjectDescriptionsService>()
                    .GetObjectDescriptionsById(RenvenorContext.Operator.SdKey, ((int)ComponentType.ACCESSLEVEL).ToString())
                    .Subscribe(response => new HandleLoadAccessLevelObjectDescriptionResponseCommand(response).Apply(this));
            }
        }

        public void Save()
        {
            // The operator's SdKey goes with whichever call is chosen, and the request is then
            // handed to SaveAndClose with the access level id and an operation name.
            var service = this.Services().AccessLevelService;
            var sdKey = RenvenorContext.Operator.SdKey;
            // Edit updates and Clone clones; every other mode, Add included, falls through to
            // AddAccessLevel. Example: WindowMode Clone calls CloneAccessLevel with the current
            // DTO.
            var request = WindowMode == ChildWindowMode.Edit ? service.UpdateAccessLevel(sdKey, CurrentAccessLevel.DTO)
                : WindowMode == ChildWindowMode.Clone ? service.CloneAccessLevel(sdKey, CurrentAccessLevel.DTO)
                : service.AddAccessLevel(sdKey, CurrentAccessLevel.DTO);
            SaveAndClose(request, CurrentAccessLevel.Id, "SaveAccessLevel");
        }
    }
}
