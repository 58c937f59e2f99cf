/*
 * Builds the operation menu page's model: one entry per operation area (cards, events, video,
 * maps, doors, relays, inputs, intrusion, reports), each with a localized caption, an icon, a
 * visibility flag from the current operator, a navigation command and a hover command. The
 * constructor fills AllItemInfoViews first and then derives DisplayedItemInfoViews from it, so the
 * full list must exist before the filter runs. Pointing at an entry runs its ChangeDescription
 * command, which looks the entry up by type and loads its detail text into Description through
 * GetResource. Clicking an entry runs a navigation command that resolves the navigation service
 * and opens the matching operation screen.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Indeed.Navigation;
using Indeed.Services;
using Renvenor.Entrapass.ViewModels.HardwareSetup;
using Renvenor.Entrapass.Framework.Contexts;
using Renvenor.Entrapass.Framework.Resources;

namespace Renvenor.Entrapass.ViewModels.Operation
{
    /// <summary>
    /// Bound properties keep no backing fields here; they read and write through the base class's
    /// GetValue and SetValue, keyed by a property expression.
    /// </summary>
    public class OperationInfoViewModel : ViewModelBase
    {
        public OperationInfoViewModel()
        {
            // Starts blank so the description area shows nothing until the first entry is pointed
            // at.
            Description = string.Empty;
            // The order of this list is the order the entries are shown in, because the later
            // Where filter keeps the original order.
            AllItemInfoViews = new List<ItemInfoViewViewModel> {
                new ItemInfoViewViewModel { 
                    // Each entry stores the command object the property getter returns at this
                    // moment, so the hover and click commands are taken once, during construction.
                    Type            = TypeItemInfoView.CARD, 
                    Name            = "CardsSubMenu", 
                    Content         = GetResource("CardsSubMenu", "Content"), 
                    ImageSource     = "/Renvenor.Entrapass.Views.Themes;component/Icons/Card/Menu/Icon_Card_72.png", 
                    IsVisible       = RenvenorContext.Operator.IsMenuOperationCardEnabled, 
                    NavigationCommand = NavigateToCardsCommand, 
                    MouseEnterCommand = ChangeDescriptionCards },
                new ItemInfoViewViewModel { 
                    Type            = TypeItemInfoView.EVENT, 
                    Name            = "EventsSubMenu", 
                    Content         = GetResource("EventsSubMenu", "Content"), 
                    ImageSource     = "/Renvenor.Entrapass.Views.Themes;component/Icons/Events/Menu/Icon_Events_72.png", 
                    IsVisible       = RenvenorContext.Operator.IsMenuOperationEventEnabled, 
                    NavigationCommand = NavigateToEventsCommand, 
                    MouseEnterCommand = ChangeDescriptionEvents },				
                new ItemInfoViewViewModel { 
                    Type            = TypeItemInfoView.VIDEO, 
                    Name            = "VideoSubMenu", 
                    Content         = GetResource("VideoSubMenu", "Content"), 
                    ImageSource     = "/Renvenor.Entrapass.Views.Themes;component/Icons/Video/Menu/Icon_Video_72.png", 
                    IsVisible       = RenvenorContext.Operator.IsMenuOperationVideoEnabled, 
                    NavigationCommand = NavigateToVideoCommand, 
                    MouseEnterCommand = ChangeDescriptionVideo },
				new ItemInfoViewViewModel { 
                    Type            = TypeItemInfoView.MAP, 
                    Name            = "MapsSubMenu", 
                    Content         = GetResource("MapsSubMenu", "Content"), 
                    ImageSource     = "/Renvenor.Entrapass.Views.Themes;component/Icons/Maps/Menu/Icon_Maps_72.png", 
                    IsVisible       = RenvenorContext.Operator.IsMenuOperationMapEnabled, 
                    NavigationCommand = NavigateToMapsCommand, 
                    MouseEnterCommand = ChangeDescriptionMaps },
                new ItemInfoViewViewModel { 
                    Type            = TypeItemInfoView.DOOR, 
                    Name            = "DoorsSubMenu", 
                    Content         = GetResource("DoorsSubMenu", "Content"), 
                    ImageSource     = "/Renvenor.Entrapass.Views.Themes;component/Icons/Doors/Menu/Icon_Door_72.png", 
                    IsVisible       = RenvenorContext.Operator.IsMenuOperationDoorEnabled, 
                    NavigationCommand = NavigateToDoorsCommand, 
                    MouseEnterCommand = ChangeDescriptionDoors },
                 new ItemInfoViewViewModel { 
                    Type            = TypeItemInfoView.RELAY, 
                    Name            = "RelaysSubMenu", 
                    Content         = GetResource("RelaysSubMenu", "Content"), 
                    ImageSource     = "/Renvenor.Entrapass.Views.Themes;component/Icons/Relay/Menu/Icon_Relay_72.png", 
                    IsVisible       = RenvenorContext.Operator.IsMenuOperationRelayEnabled, 
                    NavigationCommand = NavigateToRelaysCommand, 
                    MouseEnterCommand = ChangeDescriptionRelays },
                new ItemInfoViewViewModel { 
                    Type            = TypeItemInfoView.INPUT, 
                    Name            = "InputsSubMenu", 
                    Content         = GetResource("InputsSubMenu", "Content"), 
                    ImageSource     = "/Renvenor.Entrapass.Views.Themes;component/Icons/Input/Menu/Icon_Input_72.png", 
                    IsVisible       = RenvenorContext.Operator.IsMenuOperationInputEnabled, 
                    NavigationCommand = NavigateToInputsCommand, 
                    MouseEnterCommand = ChangeDescriptionInputs },
                new ItemInfoViewViewModel { 
                    Type            = TypeItemInfoView.INTRUSION, 
                    Name            = "IntrusionSubMenu",
                    Content         = GetResource("IntrusionSubMenu", "Content"), 
                    ImageSource     = "/Renvenor.Entrapass.Views.Themes;component/Icons/Partition/States/72/Partition_not_ready_72.png", 
                    IsVisible       = RenvenorContext.Operator.IsMenuOperationIntrusionEnabled, 
                    NavigationCommand = NavigateToIntrusionCommand,
                    MouseEnterCommand = ChangeDescriptionIntrusion },
                new ItemInfoViewViewModel { 
                    Type            = TypeItemInfoView.REPORT, 
                    Name            = "ReportsSubMenu", 
                    Content         = GetResource("ReportsSubMenu", "Content"), 
                    ImageSource     = "/Renvenor.Entrapass.Views.Themes;component/Icons/Report/Menu/Icon_Report_72.png", 
                    IsVisible       = RenvenorContext.Operator.IsMenuOperationReportEnabled, 
                    NavigationCommand = NavigateToReportsCommand, 
                    MouseEnterCommand = ChangeDescriptionReports}
            };
            // Built after AllItemInfoViews is complete, from the IsVisible values set above. For
            // example, an operator with only the card and door flags enabled gets a two-item list:
            // cards first, then doors.
            DisplayedItemInfoViews = AllItemInfoViews.Where(x => x.IsVisible).ToList();
        }

        #region Data Binding

        /// <summary>
        /// Holds every entry, hidden ones included; the hover commands search this list, so they
        /// find their entry whether or not it is displayed.
        /// </summary>
        public List<ItemInfoViewViewModel> AllItemInfoViews {
            get { return GetValue(() => AllItemInfoViews); }
            set { SetValue(() => AllItemInfoViews, value); }
        }

        /// <summary>
        /// The subset with IsVisible true, assigned once in the constructor and not recomputed when
        /// an entry's IsVisible changes later.
        /// </summary>
        public List<ItemInfoViewViewModel> DisplayedItemInfoViews {
            get { return GetValue(() => DisplayedItemInfoViews); }
            set { SetValue(() => DisplayedItemInfoViews, value); }
        }

        /// <summary>
        /// Detail text for the entry last pointed at; each hover command overwrites it, and nothing
        /// here clears it again.
        /// </summary>
        public string Description{
            get { return GetValue(() => Description); }
            set { SetValue(() => Description, value); }
        }

        #endregion

        #region private Methods

        /// <summary>
        /// Every lookup uses the fixed "OperationInfoView" section and the current language, so the
        /// same key returns text in whatever language is active at call time.
        /// </summary>
        private string GetResource(string key, string type)
        {
            // The key is passed again as the last argument, next to the section, key, type and
            // language.
            return ResourceExtensions.GetResource("OperationInfoView", key, type, LanguageContext.Instance.Current, key);
        }

        #endregion

        #region Commands

        /// <summary>
        /// Each ChangeDescription command follows the same steps: find the entry of one type in
        /// AllItemInfoViews, add "Detail" to its Name and read that key as "Text". For cards this
        /// gives "CardsSubMenu" + "Detail" = "CardsSubMenuDetail".
        /// </summary>
        public ICommand ChangeDescriptionCards { get { return CommandProvider.Get("ChangeDescriptionCards", () => {
            // SingleOrDefault needs exactly one entry of this type; the constructor adds one entry
            // for each of the nine types.
            ItemInfoViewViewModel item = AllItemInfoViews.SingleOrDefault(x => x.Type == TypeItemInfoView.CARD);
            // The key comes from the entry's Name, not from the command, so renaming an entry's
            // Name also changes which detail text is shown.
            Description = GetResource(item.Name + "Detail", "Text");
        }); } }

        /// <summary>
        /// For doors, the detail key is "DoorsSubMenuDetail".
        /// </summary>
        public ICommand ChangeDescriptionDoors { get { return CommandProvider.Get("ChangeDescriptionDoors", () => {
            ItemInfoViewViewModel item = AllItemInfoViews.SingleOrDefault(x => x.Type == TypeItemInfoView.DOOR);
            Description = GetResource(item.Name + "Detail", "Text");
        }); } }

        public ICommand ChangeDescriptionRelays { get { return CommandProvider.Get("ChangeDescriptionRelays", () => {
            ItemInfoViewViewModel item = AllItemInfoViews.SingleOrDefault(x => x.Type == TypeItemInfoView.RELAY);
            Description = GetResource(item.Name + "Detail", "Text");
        }); } }

        public ICommand ChangeDescriptionInputs { get { return CommandProvider.Get("ChangeDescriptionInputs", () => {
            ItemInfoViewViewModel item = AllItemInfoViews.SingleOrDefault(x => x.Type == TypeItemInfoView.INPUT);
            Description = GetResource(item.Name + "Detail", "Text");
        }); } }

        /// <summary>
        /// The event entry is named "EventsSubMenu", so this reads "EventsSubMenuDetail".
        /// </summary>
        public ICommand ChangeDescriptionEvents { get { return CommandProvider.Get("ChangeDescriptionEvents", () => {
            ItemInfoViewViewModel item = AllItemInfoViews.SingleOrDefault(x => x.Type == TypeItemInfoView.EVENT);
            Description = GetResource(item.Name + "Detail", "Text");
        }); } }

        public ICommand ChangeDescriptionMaps { get { return CommandProvider.Get("ChangeDescriptionMaps", () => {
            ItemInfoViewViewModel item = AllItemInfoViews.SingleOrDefault(x => x.Type == TypeItemInfoView.MAP);
            Description = GetResource(item.Name + "Detail", "Text");
        }); } }

        /// <summary>
        /// The video entry's Name is singular, so the detail key is "VideoSubMenuDetail".
        /// </summary>
        public ICommand ChangeDescriptionVideo { get { return CommandProvider.Get("ChangeDescriptionVideo", () => {
            ItemInfoViewViewModel item = AllItemInfoViews.SingleOrDefault(x => x.Type == TypeItemInfoView.VIDEO);
            Description = GetResource(item.Name + "Detail", "Text");
        }); } }

        public ICommand ChangeDescriptionReports { get { return CommandProvider.Get("ChangeDescriptionReports", () => {
            ItemInfoViewViewModel item = AllItemInfoViews.SingleOrDefault(x => x.Type == TypeItemInfoView.REPORT);
            Description = GetResource(item.Name + "Detail", "Text");
        }); } }

        /// <summary>
        /// The intrusion entry's Name is "IntrusionSubMenu", without a plural, so its detail key is
        /// "IntrusionSubMenuDetail".
        /// </summary>
        public ICommand ChangeDescriptionIntrusion { get { return CommandProvider.Get("ChangeDescriptionIntrusion", () => {
            ItemInfoViewViewModel item = AllItemInfoViews.SingleOrDefault(x => x.Type == TypeItemInfoView.INTRUSION);
            Description = GetResource(item.Name + "Detail", "Text");
        }); } }

        /// <summary>
        /// Each navigation command takes a string parameter that the lambda ignores, and resolves
        /// INavigationService again on every execution instead of keeping a reference.
        /// </summary>
        public ICommand NavigateToDoorsCommand { get { return CommandProvider.Get<string>("NavigateToDoorsCommand", s => ServiceProvider.Instance.Resolve<INavigationService>().NavigateToOperationDoors(null)); } }

        /// <summary>
        /// Like doors, the relay screen is opened with null as its argument.
        /// </summary>
        public ICommand NavigateToRelaysCommand { get { return CommandProvider.Get<string>("NavigateToRelaysCommand", s => ServiceProvider.Instance.Resolve<INavigationService>().NavigateToOperationRelays(null)); } }

        public ICommand NavigateToInputsCommand { get { return CommandProvider.Get<string>("NavigateToInputsCommand", s => ServiceProvider.Instance.Resolve<INavigationService>().NavigateToOperationInputs(null)); } }

        /// <summary>
        /// The events, cards, video, reports and intrusion navigation calls take no argument, while
        /// the doors, relays, inputs and maps calls receive null.
        /// </summary>
        public ICommand NavigateToEventsCommand { get { return CommandProvider.Get<string>("NavigateToEventsCommand", s => ServiceProvider.Instance.Resolve<INavigationService>().NavigateToOperationEvents()); } }

        /// <summary>
        /// Maps opens with null passed, the same as doors, relays and inputs.
        /// </summary>
        public ICommand NavigateToMapsCommand { get { return CommandProvider.Get<string>("NavigateToMapsCommand", s => ServiceProvider.Instance.Resolve<INavigationService>().NavigateToOperationMaps(null)); } }

        public ICommand NavigateToCardsCommand { get { return CommandProvider.Get<string>("NavigateToCardsCommand", s => ServiceProvider.Instance.Resolve<INavigationService>().NavigateToOperationCard()); } }

        public ICommand NavigateToVideoCommand { get { return CommandProvider.Get<string>("NavigateToVideoCommand", s => ServiceProvider.Instance.Resolve<INavigationService>().NavigateToOperationVideo()); } }

        public ICommand NavigateToReportsCommand { get { return CommandProvider.Get<string>("NavigateToReportsCommand", s => ServiceProvider.Instance.Resolve<INavigationService>().NavigateToOperationReport()); } }

        /// <summary>
        /// The last navigation command; it belongs to the intrusion entry, whose visibility comes
        /// from IsMenuOperationIntrusionEnabled.
        /// </summary>
        public ICommand NavigateToIntrusionCommand { get { return CommandProvider.Get<string>("NavigateToIntrusionCommand", s => ServiceProvider.Instance.Resolve<INavigationService>().NavigateToOperationIntrusion()); } }

        #endregion

    }
}
