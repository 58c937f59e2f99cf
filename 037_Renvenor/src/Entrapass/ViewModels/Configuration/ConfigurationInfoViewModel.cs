/*
 * Builds the configuration menu as a set of tiles. Each tile carries a localized caption, an icon
 * path, a visibility flag taken from the current operator's permissions, a navigation command and
 * a hover command. The constructor fills AllItemInfoViews, adds the site tile only when the
 * operator may use it, and then copies the visible tiles into DisplayedItemInfoViews. Hover
 * commands find their tile by type in AllItemInfoViews and set Description from that tile's name
 * plus "Detail". Navigation commands resolve the navigation service when they run and open the
 * matching configuration screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Contexts;
using Renvenor.Entrapass.Framework.Resources;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.HardwareSetup;
using Indeed.Navigation;
using System.Windows.Input;

namespace Renvenor.Entrapass.ViewModels.Configuration
{
    public class ConfigurationInfoViewModel : ViewModelBase
    {
        public ConfigurationInfoViewModel()
        {
            // Description starts empty, so the bound text is blank until a hover command sets it.
            this.Description = string.Empty;

            // The object initializers call the command property getters here, during construction,
            // so each tile keeps the command object that CommandProvider returned at that moment.
            this.AllItemInfoViews = new List<ItemInfoViewViewModel>
            {
                new ItemInfoViewViewModel
                {
                    // Type is the key the ChangeDescription commands search on with
                    // SingleOrDefault, so each type may appear at most once in AllItemInfoViews,
                    // or that lookup throws InvalidOperationException.
                    Type = TypeItemInfoView.CARD,
                    Name = "CardsSubMenu",
                    Content = this.GetResource("CardsSubMenu", "Content"),
                    ImageSource = "/Renvenor.Entrapass.Views.Themes;component/Icons/Card/Menu/Icon_Card_72.png",
                    IsVisible = RenvenorContext.Operator.IsMenuCardEnabled,
                    NavigationCommand = NavigateToCardsCommand,
                    MouseEnterCommand = ChangeDescriptionCards
                },
                new ItemInfoViewViewModel
                {
                    Type = TypeItemInfoView.ACCESSLEVEL,
                    Name = "AccessLevelsSubMenu",
                    Content = this.GetResource("AccessLevelsSubMenu", "Content"),
                    ImageSource = "/Renvenor.Entrapass.Views.Themes;component/Icons/AccessLevel/Menu/Icon_Accesslevel_72.png",
                    IsVisible = RenvenorContext.Operator.IsMenuConfigurationAccessLevelEnabled,
                    NavigationCommand = NavigateToAccessLevelsCommand,
                    MouseEnterCommand = ChangeDescriptionAccessLevels
                },
                new ItemInfoViewViewModel
                {
                    Type = TypeItemInfoView.SCHEDULES,
                    Name = "SchedulesSubMenu",
                    Content = this.GetResource("SchedulesSubMenu", "Content"),
                    ImageSource = "/Renvenor.Entrapass.Views.Themes;component/Icons/Schedule/Menu/Icon_Schedule_72.png",
                    IsVisible = RenvenorContext.Operator.IsMenuConfigurationSchedulesEnabled,
                    NavigationCommand = NavigateToSchedulesCommand,
                    MouseEnterCommand = ChangeDescriptionSchedules
                },
                new ItemInfoViewViewModel
                {
                    Type = TypeItemInfoView.HOLIDAY,
                    Name = "HolidaysSubMenu",
                    Content = this.GetResource("HolidaysSubMenu", "Content"),
                    ImageSource = "/Renvenor.Entrapass.Views.Themes;component/Icons/Holiday/Menu/Icon_Holiday_72.png",
                    IsVisible = RenvenorContext.Operator.IsMenuConfigurationHolidayEnabled,
                    NavigationCommand = NavigateToHolidaysCommand,
                    MouseEnterCommand = ChangeDescriptionHolidays
                },
                new ItemInfoViewViewModel
                {
                    Type = TypeItemInfoView.TENANT,
                    Name = "TenantsSubMenu",
                    Content = this.GetResource("TenantsSubMenu", "Content"),
                    ImageSource = "/Renvenor.Entrapass.Views.Themes;component/Icons/Tenants/Menu/Icon_Tenants_72.png",
                    IsVisible = RenvenorContext.Operator.IsMenuConfigurationTenantsEnabled,
                    NavigationCommand = NavigateToTenantsCommand,
                    MouseEnterCommand =  ChangeDescriptionTenants
                }
            };

            // The site tile is added to the list only when this permission is set, so operators
            // without it have five tiles in AllItemInfoViews instead of six.
            if (Business.Contexts.RenvenorContext.Instance.Operator.IsMenuHardwareSetupSiteEnabled)
            {
                // IsVisible repeats the same permission check, so a tile that gets added also
                // passes the IsVisible filter that follows.
                this.AllItemInfoViews.Add(new ItemInfoViewViewModel
                {
                    Type = TypeItemInfoView.SITE,
                    Name = "SiteSubMenu",
                    Content = this.GetResource("SiteSubMenu", "Content"),
                    ImageSource = "/Renvenor.Entrapass.Views.Themes;component/Icons/Site/Menu/Icon_Site_72.png",
                    IsVisible = RenvenorContext.Operator.IsMenuHardwareSetupSiteEnabled,
                    NavigationCommand = NavigateToSiteCommand,
                    MouseEnterCommand = ChangeDescriptionSite
                });
            }

            // The filter runs once, here. Later changes to a tile's IsVisible, or to
            // AllItemInfoViews, don't reach DisplayedItemInfoViews unless it is assigned again.
            // Example: an operator with only cards and schedules enabled sees two tiles, while
            // AllItemInfoViews still holds five.
            this.DisplayedItemInfoViews = this.AllItemInfoViews.Where(x => x.IsVisible).ToList();
        }

        /// <summary>
        /// Assigning a new list goes through SetValue, but calling Add on the existing list, as the
        /// constructor does for the site tile, does not.
        /// </summary>
        public List<ItemInfoViewViewModel> AllItemInfoViews { get { return GetValue(() => AllItemInfoViews); } set { SetValue(() => AllItemInfoViews, value); } }
        public List<ItemInfoViewViewModel> DisplayedItemInfoViews { get { return GetValue(() => DisplayedItemInfoViews); } set { SetValue(() => DisplayedItemInfoViews, value); } }
        /// <summary>
        /// Holds the detail text of the tile the pointer last entered, and is written only by the
        /// ChangeDescription commands.
        /// </summary>
        public string Description { get { return GetValue(() => Description); } set { SetValue(() => Description, value); } }
        private string GetResource(string key, string type)
        {
            // Looks the key up in the "ConfigurationInfoView" resources for the current language,
            // passing the key a second time as the last argument. Example: ("CardsSubMenu",
            // "Content") reads the card tile's caption.
            return ResourceExtensions.GetResource("ConfigurationInfoView", key, type, LanguageContext.Instance.Current, key);
        }

        //change description cards
        public ICommand ChangeDescriptionCards
        {
            get
            {
                return this.CommandProvider.Get("ChangeDescriptionCards", () =>
                {
                    // The search runs over AllItemInfoViews rather than the displayed list, so the
                    // tile is found even when it is hidden.
                    ItemInfoViewViewModel itemInfo = AllItemInfoViews.SingleOrDefault(x => x.Type == TypeItemInfoView.CARD);
                    // The detail key comes from the tile's Name. Here "CardsSubMenu" becomes
                    // "CardsSubMenuDetail", and its "Text" entry becomes the description.
                    this.Description = GetResource(itemInfo.Name + "Detail", "Text");
                });
            }
        }

        //change description Accesslevels
        public ICommand ChangeDescriptionAccessLevels
        {
            get
            {
                return this.CommandProvider.Get("ChangeDescriptionAccessLevels", () =>
                {
                    // Same lookup as for cards, keyed on the ACCESSLEVEL tile.
                    ItemInfoViewViewModel itemInfo = AllItemInfoViews.SingleOrDefault(x => x.Type == TypeItemInfoView.ACCESSLEVEL);
                    // Reads "AccessLevelsSubMenuDetail" with type "Text".
                    this.Description = GetResource(itemInfo.Name + "Detail", "Text");
                });
            }
        }

        //change description Schedules
        public ICommand ChangeDescriptionSchedules
        {
            get
            {
                return this.CommandProvider.Get("ChangeDescriptionSchedules", () =>
                {
                    // Same lookup, keyed on the SCHEDULES tile.
                    ItemInfoViewViewModel itemInfo = AllItemInfoViews.SingleOrDefault(x => x.Type == TypeItemInfoView.SCHEDULES);
                    // Reads "SchedulesSubMenuDetail" with type "Text".
                    this.Description = GetResource(itemInfo.Name + "Detail", "Text");
                });
            }
        }

        //change description Holidays
        public ICommand ChangeDescriptionHolidays
        {
            get
            {
                return this.CommandProvider.Get("ChangeDescriptionHolidays", () =>
                {
                    // Same lookup, keyed on the HOLIDAY tile.
                    ItemInfoViewViewModel itemInfo = AllItemInfoViews.SingleOrDefault(x => x.Type == TypeItemInfoView.HOLIDAY);
                    // Reads "HolidaysSubMenuDetail" with type "Text".
                    this.Description = GetResource(itemInfo.Name + "Detail", "Text");
                });
            }
        }

        //change description Tenants
        public ICommand ChangeDescriptionTenants
        {
            get
            {
                return this.CommandProvider.Get("ChangeDescriptionTenants", () =>
                {
                    // Same lookup, keyed on the TENANT tile.
                    ItemInfoViewViewModel itemInfo = AllItemInfoViews.SingleOrDefault(x => x.Type == TypeItemInfoView.TENANT);
                    // Reads "TenantsSubMenuDetail" with type "Text".
                    this.Description = GetResource(itemInfo.Name + "Detail", "Text");
                });
            }
        }

        public ICommand ChangeDescriptionSite
        {
            get
            {
                return this.CommandProvider.Get("ChangeDescriptionSite", () =>
                {
                    // The SITE tile exists in AllItemInfoViews only when the constructor added it
                    // under the site permission check.
                    ItemInfoViewViewModel itemInfo = AllItemInfoViews.SingleOrDefault(x => x.Type == TypeItemInfoView.SITE);
                    // Reads "SiteSubMenuDetail" with type "Text".
                    this.Description = GetResource(itemInfo.Name + "Detail", "Text");
                });
            }
        }

        public ICommand NavigateToSchedulesCommand
        {
            get
            {
                // The command takes a string parameter, and the lambda ignores it.
                // INavigationService is resolved from ServiceProvider each time the command runs,
                // not when the tile is built.
                return this.CommandProvider.Get<string>("NavigateToSchedulesCommand", (s) => ServiceProvider.Instance.Resolve<INavigationService>().NavigateToConfigurationSchedules());
            }
        }

        public ICommand NavigateToHolidaysCommand
        {
            get
            {
                // Opens the holiday configuration screen, resolving the service in the same way.
                return this.CommandProvider.Get<string>("NavigateToHolidaysCommand", (s) => ServiceProvider.Instance.Resolve<INavigationService>().NavigateToConfigurationHoliday());
            }
        }

        public ICommand NavigateToCardsCommand
        {
            get
            {
                // Opens the card configuration screen. The card tile's NavigationCommand holds
                // this command.
                return this.CommandProvider.Get<string>("NavigateToCardsCommand", (s) => ServiceProvider.Instance.Resolve<INavigationService>().NavigateToConfigurationCard());
            }
        }

        public ICommand NavigateToAccessLevelsCommand
        {
            get
            {
                // Opens the access level configuration screen, resolving the service when the
                // command runs.
                return this.CommandProvider.Get<string>("NavigateToAccessLevelsCommand", (s) => ServiceProvider.Instance.Resolve<INavigationService>().NavigateToConfigurationAccessLevel());
            }
        }

        public ICommand NavigateToTenantsCommand
        {
            get
            {
                // Opens the tenant configuration screen, resolving the service when the command
                // runs.
                return this.CommandProvider.Get<string>("NavigateToTenantsCommand", (s) => ServiceProvider.Instance.Resolve<INavigationService>().NavigateToConfigurationTenants());
            }
        }

        public ICommand NavigateToMapsCommand
        {
            get
            {
                // Opens the maps configuration screen. No tile built in the constructor refers to
                // this command.
                return this.CommandProvider.Get<string>("NavigateToMapsCommand", (s) => ServiceProvider.Instance.Resolve<INavigationService>().NavigateToConfigurationMaps());
            }
        }

        public ICommand NavigateToSiteCommand
        {
            get
            {
                // Opens the site configuration screen. It is attached to the site tile, which
                // exists only under the site permission.
                return this.CommandProvider.Get<string>("NavigateToSiteCommand", (s) => ServiceProvider.Instance.Resolve<INavigationService>().NavigateToConfigurationSite());
            }
        }
    }
}
