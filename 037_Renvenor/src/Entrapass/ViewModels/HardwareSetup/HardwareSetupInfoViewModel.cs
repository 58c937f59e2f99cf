/*
 * Builds the Hardware Setup landing menu as a list of tiles for controller connection, doors,
 * relays and inputs, plus a site tile placed first when the operator's site menu flag is set. Each
 * tile gets a localized caption, an icon path, a visibility flag from the operator's permissions,
 * a navigation command and a mouse-enter command. The mouse-enter commands find their tile in
 * AllItemInfoViews by type and copy that tile's localized detail text into Description, which the
 * view can show as hover help. The navigation commands resolve the navigation service when run and
 * call the matching NavigationExtensions method.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.ViewModels;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Contexts;
using Renvenor.Entrapass.Framework.Resources;
using Indeed.Navigation;
using Indeed.Services;

namespace Renvenor.Entrapass.ViewModels.HardwareSetup
{
    public class HardwareSetupInfoViewModel : ViewModelBase
    {
        public HardwareSetupInfoViewModel()
        {
            // Description starts empty, so no help text shows until a tile is hovered.
            Description = string.Empty;

            // The four base tiles keep this order, and each IsVisible comes from the operator's
            // matching menu permission. The command properties are read here, so each tile holds
            // whatever command instance those getters return at construction.
            AllItemInfoViews = new List<ItemInfoViewViewModel>()
            {
                new ItemInfoViewViewModel(){ Type = TypeItemInfoView.CONTROLLER, Name = "ConnectionSubMenu", Content = GetResource("ConnectionSubMenu", "Content"), ImageSource = "/Renvenor.Entrapass.Views.Themes;component/Icons/ConnectionController/Menu/Icon_ConnectionController_menu_72.png", IsVisible = RenvenorContext.Operator.IsMenuHardwareSetupControllerEnabled, NavigationCommand = NavigateToConnectionCommand, MouseEnterCommand = ChangeDescriptionController },
                new ItemInfoViewViewModel(){ Type = TypeItemInfoView.DOOR, Name = "DoorsSubMenu", Content = GetResource("DoorsSubMenu", "Content"), ImageSource = "/Renvenor.Entrapass.Views.Themes;component/Icons/Doors/Menu/Icon_Door_72.png", IsVisible = RenvenorContext.Operator.IsMenuHardwareSetupDoorEnabled, NavigationCommand = NavigateToDoorsCommand, MouseEnterCommand = ChangeDescriptionDoors},
                new ItemInfoViewViewModel(){ Type = TypeItemInfoView.RELAY, Name = "RelaysSubMenu", Content = GetResource("RelaysSubMenu", "Content"), ImageSource = "/Renvenor.Entrapass.Views.Themes;component/Icons/Relay/Menu/Icon_Relay_72.png", IsVisible = RenvenorContext.Operator.IsMenuHardwareSetupRelayEnabled, NavigationCommand = NavigateToRelaysCommand, MouseEnterCommand = ChangeDescriptionRelays},
                new ItemInfoViewViewModel(){ Type = TypeItemInfoView.INPUT, Name = "InputsSubMenu", Content = GetResource("InputsSubMenu", "Content"), ImageSource = "/Renvenor.Entrapass.Views.Themes;component/Icons/Input/Menu/Icon_Input_72.png", IsVisible = RenvenorContext.Operator.IsMenuHardwareSetupInputEnabled, NavigationCommand = NavigateToInputsCommand, MouseEnterCommand = ChangeDescriptionInputs}
            };

            // The site tile is added only when the site permission is on, and Insert(0, …) puts it
            // ahead of the controller tile. Its IsVisible repeats the same flag, so once added it
            // is always visible.
            if (RenvenorContext.Instance.Operator.IsMenuHardwareSetupSiteEnabled)            
                AllItemInfoViews.Insert(0, new ItemInfoViewViewModel() { Type = TypeItemInfoView.SITE, Name = "SiteSubMenu", Content = GetResource("SiteSubMenu", "Content"), ImageSource = "/Renvenor.Entrapass.Views.Themes;component/Icons/Site/Menu/Icon_Site_72.png", IsVisible = RenvenorContext.Operator.IsMenuHardwareSetupSiteEnabled, NavigationCommand = NavigateToSiteCommand, MouseEnterCommand = ChangeDescriptionSite });                    

            // DisplayedItemInfoViews is a separate filtered list computed once, so changing a
            // tile's IsVisible later does not change it; a new list must be assigned for the view
            // to see a change. For example, with only the door and input permissions true and site
            // false, it holds two tiles: Doors, then Inputs.
            DisplayedItemInfoViews = AllItemInfoViews.Where(x => x.IsVisible).ToList();
        }

        /// <summary>
        /// Holds every tile built, hidden ones included; the ChangeDescription commands search this
        /// list by Type, not the displayed one.
        /// </summary>
        public List<ItemInfoViewViewModel> AllItemInfoViews
        {
            get { return GetValue<List<ItemInfoViewViewModel>>(() => AllItemInfoViews); }
            set { SetValue(() => AllItemInfoViews, value); }
        }

        public List<ItemInfoViewViewModel> DisplayedItemInfoViews
        {
            get { return GetValue<List<ItemInfoViewViewModel>>(() => DisplayedItemInfoViews); }
            set { SetValue(() => DisplayedItemInfoViews, value); }
        }

        /// <summary>
        /// Hover help text for the view, replaced by whichever ChangeDescription command last ran.
        /// </summary>
        public string Description
        {
            get { return GetValue<string>(() => Description); }
            set { SetValue(() => Description, value); }
        }

        #region Text Ressources

        /// <summary>
        /// Looks up a string in the "HardwareSetupInfoView" resource group by key and type for the
        /// current language, passing the key once more as the last argument.
        /// </summary>
        private string GetResource(string key, string type)
        {
            return ResourceExtensions.GetResource("HardwareSetupInfoView", key, type, LanguageContext.Instance.Current, key);
        }

        #endregion       

        public ICommand ChangeDescriptionDoors
        {
            get
            {
                return CommandProvider.Get("ChangeDescriptionDoors",
                    () =>
                    {
                        var siv = AllItemInfoViews.SingleOrDefault(x => x.Type == TypeItemInfoView.DOOR);
                        // The detail key is the tile's Name plus "Detail", so for the doors tile
                        // this reads key "DoorsSubMenuDetail" with type "Text"; SingleOrDefault
                        // expects at most one tile of each type.
                        Description = GetResource(siv.Name + "Detail", "Text");
                    });
            }
        }

        public ICommand ChangeDescriptionRelays
        {
            get
            {
                return CommandProvider.Get("ChangeDescriptionRelays",
                    () =>
                    {
                        var siv = AllItemInfoViews.SingleOrDefault(x => x.Type == TypeItemInfoView.RELAY);
                        // Same lookup for the relay tile, giving key "RelaysSubMenuDetail".
                        Description = GetResource(siv.Name + "Detail", "Text");
                    });
            }
        }

        public ICommand ChangeDescriptionInputs
        {
            get
            {
                return CommandProvider.Get("ChangeDescriptionInputs",
                    () =>
                    {
                        var siv = AllItemInfoViews.SingleOrDefault(x => x.Type == TypeItemInfoView.INPUT);
                        // Same lookup for the input tile, giving key "InputsSubMenuDetail".
                        Description = GetResource(siv.Name + "Detail", "Text");
                    });
            }
        }

        public ICommand ChangeDescriptionController
        {
            get
            {
                return CommandProvider.Get("ChangeDescriptionController",
                    () =>
                    {
                        var siv = AllItemInfoViews.SingleOrDefault(x => x.Type == TypeItemInfoView.CONTROLLER);
                        // Same lookup for the controller tile, whose Name is "ConnectionSubMenu",
                        // giving key "ConnectionSubMenuDetail".
                        Description = GetResource(siv.Name + "Detail", "Text");
                    });
            }
        }

        public ICommand ChangeDescriptionSite
        {
            get
            {
                return CommandProvider.Get("ChangeDescriptionSite",
                    () =>
                    {
                        // Same lookup for the site tile, which is in AllItemInfoViews only when
                        // the site permission was set at construction.
                        var siv = AllItemInfoViews.SingleOrDefault(x => x.Type == TypeItemInfoView.SITE);
                        Description = GetResource(siv.Name + "Detail", "Text");
                    });
            }
        }

        #region Navigation

        /// <summary>
        /// Each navigation command takes a string parameter that its body does not read, and
        /// resolves INavigationService from the service provider each time it executes rather than
        /// when the command is built.
        /// </summary>
        public ICommand NavigateToDoorsCommand
        {
            get { return CommandProvider.Get<string>("NavigateToDoorsCommand", (s) => ViewModels.NavigationExtensions.NavigateToHardwareSetupDoor(Indeed.Services.ServiceProvider.Instance.Resolve<Indeed.Navigation.INavigationService>())); }
        }
        
        public ICommand NavigateToRelaysCommand 
        {
            get { return CommandProvider.Get<string>("NavigateToRelaysCommand", (s) => ViewModels.NavigationExtensions.NavigateToHardwareSetupRelay(Indeed.Services.ServiceProvider.Instance.Resolve<Indeed.Navigation.INavigationService>())); }
        }

        public ICommand NavigateToInputsCommand 
        {
            get { return CommandProvider.Get<string>("NavigateToInputsCommand", (s) => ViewModels.NavigationExtensions.NavigateToHardwareSetupInput(Indeed.Services.ServiceProvider.Instance.Resolve<Indeed.Navigation.INavigationService>())); }
        }

        public ICommand NavigateToConnectionCommand 
        {
            get { return CommandProvider.Get<string>("NavigateToConnectionCommand", (s) => ViewModels.NavigationExtensions.NavigateToHardwareSetupConnection(Indeed.Services.ServiceProvider.Instance.Resolve<Indeed.Navigation.INavigationService>())); }
        }

        public ICommand NavigateToSiteCommand 
        {
            get { return CommandProvider.Get<string>("NavigateToSiteCommand", (s) => ViewModels.NavigationExtensions.NavigateToHardwareSetupSite(Indeed.Services.ServiceProvider.Instance.Resolve<Indeed.Navigation.INavigationService>())); }
        }

        #endregion
    }
}
