namespace Renvenor.Entrapass.Web.UI.Main
{
    using System.Linq;
    using System.Collections.Generic;

    /// <summary>
    /// Builds help links to the online user manual, one property per screen. Each link is the
    /// documentation host, then Defaultpath, then the version folder, then the page name. Several
    /// screens share a page, such as Cardholder, Controllers, Tenant-list and Getting-started.
    /// </summary>
    public class HelpFilePath
    {
        /// <summary>
        /// Default path to find help pages
        /// </summary>
        public string Defaultpath = "/vendor/r/Vendor/en-US/EntraPass-web-User-Manual/A/";

        /// <summary>
        /// Mac build version
        /// </summary>
        private readonly Dictionary<string, string> macVersion = new Dictionary<string, string>();

        /// <summary>
        /// French translation
        /// </summary>
        private readonly Dictionary<string, string> frenchTranslation = new Dictionary<string, string>();

        /// <summary>
        /// Init help file path
        /// </summary>
        public HelpFilePath()
        {
            // Both tables are filled once per instance. Dictionary.Add throws on a duplicate key,
            // so every key added must be unique.
            this.GetMacVersion();
            // The translation table must be filled before any property is read, because
            // FormatHelpLink looks pages up in it.
            this.GetFrenchTranslatedText();
        }

        /// <summary>
        /// Gets the login window.
        /// </summary>
        /// <value>
        /// The login window.
        /// </value>
        public string LoginWindow
        {
            get
            {
                // The reset password screen reuses this link through ResetPassword. Changing this
                // page also changes that one.
                return this.FormatHelpLink("{0}" + this.Defaultpath + "{1}/{2}", "Getting-started");
            }
        }

        /// <summary>
        /// Gets the cards view.
        /// </summary>
        /// <value>
        /// The cards view.
        /// </value>
        public string CardsView
        {
            get
            {
                return this.FormatHelpLink("{0}" + this.Defaultpath + "{1}/{2}", "Cardholder");
            }
        }

        /// <summary>
        /// Gets the add card window.
        /// </summary>
        /// <value>
        /// The add card window.
        /// </value>
        public string AddCardWindow
        {
            get
            {
                return this.FormatHelpLink("{0}" + this.Defaultpath + "{1}/{2}", "Adding-a-cardholder");
            }
        }

        /// <summary>
        /// Gets the events view.
        /// </summary>
        /// <value>
        /// The events view.
        /// </value>
        public string EventsView
        {
            get
            {
                return this.FormatHelpLink("{0}" + this.Defaultpath + "{1}/{2}", "Event");
            }
        }

        /// <summary>
        /// Gets the videos view.
        /// </summary>
        /// <value>
        /// The videos view.
        /// </value>
        public string VideosView
        {
            get
            {
                return this.FormatHelpLink("{0}" + this.Defaultpath + "{1}/{2}", "Video");
            }
        }

        /// <summary>
        /// Gets the maps view.
        /// </summary>
        /// <value>
        /// The maps view.
        /// </value>
        public string MapsView
        {
            get
            {
                return this.FormatHelpLink("{0}" + this.Defaultpath + "{1}/{2}", "Map");
            }
        }

        /// <summary>
        /// Gets the access level view.
        /// </summary>
        /// <value>
        /// The access level view.
        /// </value>
        public string AccessLevelView
        {
            get
            {
                return this.FormatHelpLink("{0}" + this.Defaultpath + "{1}/{2}", "Access-level");
            }
        }

        /// <summary>
        /// Gets the schedules view.
        /// </summary>
        /// <value>
        /// The schedules view.
        /// </value>
        public string SchedulesView
        {
            get
            {
                return this.FormatHelpLink("{0}" + this.Defaultpath + "{1}/{2}", "Schedule");
            }
        }

        /// <summary>
        /// Gets the tenants view.
        /// </summary>
        /// <value>
        /// The tenants view.
        /// </value>
        public string TenantsView
        {
            get
            {
                return this.FormatHelpLink("{0}" + this.Defaultpath + "{1}/{2}", "Tenant-list");
            }
        }

        /// <summary>
        /// Gets the hardware setup sites view.
        /// </summary>
        /// <value>
        /// The hardware setup sites view.
        /// </value>
        public string HardwareSetupSitesView
        {
            get
            {
                return this.FormatHelpLink("{0}" + this.Defaultpath + "{1}/{2}", "Sites-and-gateways");
            }
        }

        /// <summary>
        /// Gets the connection view.
        /// </summary>
        /// <value>
        /// The connection view.
        /// </value>
        public string ConnectionView
        {
            get
            {
                return this.FormatHelpLink("{0}" + this.Defaultpath + "{1}/{2}", "Connections");
            }
        }

        /// <summary>
        /// Gets the controller advanced settings.
        /// </summary>
        /// <value>
        /// The controller advanced settings.
        /// </value>
        public string ControllerAdvancedSettings
        {
            get
            {
                // Controller advanced settings, KTES settings, express setup and the controller
                // view all share the Controllers page.
                return this.FormatHelpLink("{0}" + this.Defaultpath + "{1}/{2}", "Controllers");
            }
        }

        /// <summary>
        /// Gets the hardware setup door window.
        /// </summary>
        /// <value>
        /// The hardware setup door window.
        /// </value>
        public string HardwareSetupDoorWindow
        {
            get
            {
               return this.FormatHelpLink("{0}" + this.Defaultpath + "{1}/{2}", "Doors");
            }
        }

        /// <summary>
        /// Gets the hardware setup relay window.
        /// </summary>
        /// <value>
        /// The hardware setup relay window.
        /// </value>
        public string HardwareSetupRelayWindow
        {
            get
            {
                 return this.FormatHelpLink("{0}" + this.Defaultpath + "{1}/{2}", "Relays");
            }
        }

        /// <summary>
        /// Gets the hardware setup input window.
        /// </summary>
        /// <value>
        /// The hardware setup input window.
        /// </value>
        public string HardwareSetupInputWindow
        {
            get
            {
                return this.FormatHelpLink("{0}" + this.Defaultpath + "{1}/{2}", "Inputs");
            }
        }

        /// <summary>
        /// Gets the operators view.
        /// </summary>
        /// <value>
        /// The operators view.
        /// </value>
        public string OperatorsView
        {
            get
            {
                return this.FormatHelpLink("{0}" + this.Defaultpath + "{1}/{2}", "Operator");
            }
        }

        /// <summary>
        /// Gets the intrusion view.
        /// </summary>
        /// <value>
        /// The intrusion view.
        /// </value>
        public string IntrusionView
        {
            get
            {
                return this.FormatHelpLink("{0}" + this.Defaultpath + "{1}/{2}", "Intrusion");
            }
        }

        /// <summary>
        /// Gets the report view.
        /// </summary>
        /// <value>
        /// The report view.
        /// </value>
        public string ReportView
        {
            get
            {
                return this.FormatHelpLink("{0}" + this.Defaultpath + "{1}/{2}", "Report");
            }
        }

        /// <summary>
        /// Gets the quick report view.
        /// </summary>
        /// <value>
        /// The quick report view.
        /// </value>
        public string QuickReportView
        {
            get
            {
                return this.FormatHelpLink("{0}" + this.Defaultpath + "{1}/{2}", "Generating-a-quick-report");
            }
        }

        /// <summary>
        /// Gets the cardholder report view.
        /// </summary>
        /// <value>
        /// The cardholder report view.
        /// </value>
        public string CardholderReportView
        {
            get
            {
                return this.FormatHelpLink("{0}" + this.Defaultpath + "{1}/{2}", "Generating-a-cardholder-report");
            }
        }

        /// <summary>
        /// Gets the entire database report view.
        /// </summary>
        /// <value>
        /// The entire database report view.
        /// </value>
        public string EntireDatabaseReportView
        {
            get
            {
                // Passing false keeps the English page name even when the operator's language is
                // French. The language folder in Defaultpath is still chosen by
                // SetHelpathLangCode.
                return this.FormatHelpLink("{0}" + this.Defaultpath + "{1}/{2}", "Entire-database-report", false);
            }
        }

        /// <summary>
        /// Gets the door report view.
        /// </summary>
        /// <value>
        /// The door report view.
        /// </value>
        public string DoorReportView
        {
            get
            {
                return this.FormatHelpLink("{0}" + this.Defaultpath + "{1}/{2}", "Door-report", false);
            }
        }

        /// <summary>
        /// Gets the cardtype report view.
        /// </summary>
        /// <value>
        /// The cardtype report view.
        /// </value>
        public string CardtypeReportView
        {
            get
            {
                return this.FormatHelpLink("{0}" + this.Defaultpath + "{1}/{2}", "Card-type-report", false);
            }
        }

        /// <summary>
        /// Gets the access level report view.
        /// </summary>
        /// <value>
        /// The access level report view.
        /// </value>
        public string AccessLevelReportView
        {
            get
            {
                return this.FormatHelpLink("{0}" + this.Defaultpath + "{1}/{2}", "Access-level-report", false);
            }
        }

        /// <summary>
        /// Gets the component report view.
        /// </summary>
        /// <value>
        /// The component report view.
        /// </value>
        public string ComponentReportView
        {
            get
            {
                return this.FormatHelpLink("{0}" + this.Defaultpath + "{1}/{2}", "Generating-a-component-report");
            }
        }

        /// <summary>
        /// Gets the custom report view.
        /// </summary>
        /// <value>
        /// The custom report view.
        /// </value>
        public string CustomReportView
        {
            get
            {
                return this.FormatHelpLink("{0}" + this.Defaultpath + "{1}/{2}", "Generating-a-custom-report");
            }
        }

        /// <summary>
        /// Gets the action scheduler view.
        /// </summary>
        /// <value>
        /// The action scheduler view.
        /// </value>
        public string ActionSchedulerView
        {
            get
            {
                return this.FormatHelpLink("{0}" + this.Defaultpath + "{1}/{2}", "Action-scheduler");
            }
        }

        /// <summary>
        /// Gets the holiday view.
        /// </summary>
        /// <value>
        /// The holiday view.
        /// </value>
        public string HolidayView
        {
            get
            {
                return this.FormatHelpLink("{0}" + this.Defaultpath + "{1}/{2}", "Holiday");
            }
        }

        /// <summary>
        /// Gets the controller view.
        /// </summary>
        /// <value>
        /// The controller view.
        /// </value>
        public string ControllerView
        {
            get
            {
                return this.FormatHelpLink("{0}" + this.Defaultpath + "{1}/{2}", "Controllers");
            }
        }

        /// <summary>
        /// Gets the hardware setup view.
        /// </summary>
        /// <value>
        /// The hardware setup view.
        /// </value>
        public string HardwareSetupView
        {
            get
            {
                return this.FormatHelpLink("{0}" + this.Defaultpath + "{1}/{2}", "Hardware-setup");
            }
        }

        /// <summary>
        /// Gets the getting started view.
        /// </summary>
        /// <value>
        /// The getting started view.
        /// </value>
        public string GettingStartedView
        {
            get
            {
                return this.FormatHelpLink("{0}" + this.Defaultpath + "{1}/{2}", "Getting-started");
            }
        }

        /// <summary>
        /// Gets the switch account view.
        /// </summary>
        /// <value>
        /// The switch account view.
        /// </value>
        public string SwitchAccountView
        {
            get
            {
                return this.FormatHelpLink("{0}" + this.Defaultpath + "{1}/{2}", "Switch-account");
            }
        }

        /// <summary>
        /// Gets the views view.
        /// </summary>
        /// <value>
        /// The views view.
        /// </value>
        public string ViewsView
        {
            get
            {
                 return this.FormatHelpLink("{0}" + this.Defaultpath + "{1}/{2}", "Views");
            }
        }

        /// <summary>
        /// Gets the doors relays inputs view.
        /// </summary>
        /// <value>
        /// The doors relays inputs view.
        /// </value>
        public string DoorsRelaysInputsView 
        {
            get
            {
                 return this.FormatHelpLink("{0}" + this.Defaultpath + "{1}/{2}", "Doors-Relays-Inputs");
            }
        }

        /// <summary>
        /// Gets the tool top acess level.
        /// </summary>
        /// <value>
        /// The tool top acess level.
        /// </value>
        public string ToolTopAcessLevel
        {
            get
            {
                // This points to the same Getting-started page as the login window, not to an
                // access level page.
                return this.FormatHelpLink("{0}" + this.Defaultpath + "{1}/{2}", "Getting-started");
            }
        }

        /// <summary>
        /// Gets the import cards.
        /// </summary>
        /// <value>
        /// The import cards.
        /// </value>
        public string ImportCards
        {
            get
            {
                 // Import, export, edit card and the cards view all open the one Cardholder page.
                 return this.FormatHelpLink("{0}" + this.Defaultpath + "{1}/{2}", "Cardholder");
            }
        }

        /// <summary>
        /// Gets the export cards.
        /// </summary>
        /// <value>
        /// The export cards.
        /// </value>
        public string ExportCards
        {
            get
            {
                 return this.FormatHelpLink("{0}" + this.Defaultpath + "{1}/{2}", "Cardholder");
            }
        }

        /// <summary>
        /// Gets the map details window.
        /// </summary>
        /// <value>
        /// The map details window.
        /// </value>
        public string MapDetailsWindow
        {
            get
            {
                 return this.FormatHelpLink("{0}" + this.Defaultpath + "{1}/{2}", "Map");
            }
        }

        /// <summary>
        /// Gets the operations view.
        /// </summary>
        /// <value>
        /// The operations view.
        /// </value>
        public string OperationsView
        {
            get
            {
                return this.FormatHelpLink("{0}" + this.Defaultpath + "{1}/{2}", "Operations");
            }
        }

        /// <summary>
        /// Gets the scheduled it views.
        /// </summary>
        /// <value>
        /// The scheduled it views.
        /// </value>
        public string ScheduledItViews 
        {
            get
            {
                 // Translation is turned off here, so this page name stays in English in every
                 // language.
                 return this.FormatHelpLink("{0}" + this.Defaultpath + "{1}/{2}", "Editing-a-schedule", false);
            }
        }

        /// <summary>
        /// Gets the tenant list detail view.
        /// </summary>
        /// <value>
        /// The tenant list detail view.
        /// </value>
        public string TenantListDetailView
        {
            get
            {
                 return this.FormatHelpLink("{0}" + this.Defaultpath + "{1}/{2}", "Tenant-list");
            }
        }

        /// <summary>
        /// Gets the edit access level window view.
        /// </summary>
        /// <value>
        /// The edit access level window view.
        /// </value>
        public string EditAccessLevelWindow
        {
            get
            {
                return this.FormatHelpLink("{0}" + this.Defaultpath + "{1}/{2}", "Editing-an-access-level-or-adding-an-additional-door");
            }
        }

        /// <summary>
        /// Gets the tenant detail view.
        /// </summary>
        /// <value>
        /// The tenant detail view.
        /// </value>
        public string TenantDetailView
        {
            get
            {
                return this.FormatHelpLink("{0}" + this.Defaultpath + "{1}/{2}", "Tenant-list");
            }
        }

        /// <summary>
        /// Gets the edit card window.
        /// </summary>
        /// <value>
        /// The edit card window.
        /// </value>
        public string EditCardWindow
        {
            get
            {
                return this.FormatHelpLink("{0}" + this.Defaultpath + "{1}/{2}", "Cardholder");
            }
        }

        /// <summary>
        /// Gets the KTES advance settings.
        /// </summary>
        /// <value>
        /// The KTES advance settings.
        /// </value>
        public string KTESAdvanceSettings
        {
            get
            {
                return this.FormatHelpLink("{0}" + this.Defaultpath + "{1}/{2}", "Controllers");
            }
        }

        /// <summary>
        /// Gets the controller express setup window.
        /// </summary>
        /// <value>
        /// The controller express setup window.
        /// </value>
        public string ControllerExpressSetupWindow
        {
            get
            {
                return this.FormatHelpLink("{0}" + this.Defaultpath + "{1}/{2}", "Controllers");
            }
        }

        /// <summary>
        /// Gets the options view.
        /// </summary>
        /// <value>
        /// The options view.
        /// </value>
        public string OptionsView
        {
            get
            {
                // The options screen opens the same Views page as ViewsView.
                return this.FormatHelpLink("{0}" + this.Defaultpath + "{1}/{2}", "Views");
            }
        }

        /// <summary>
        /// Gets the configuration site view.
        /// </summary>
        /// <value>
        /// The configuration site view.
        /// </value>
        public string ConfigurationSiteView
        {
            get
            {
                return this.FormatHelpLink("{0}" + this.Defaultpath + "{1}/{2}", "Site-info");
            }
        }

        /// <summary>
        /// Gets the edit cluster window.
        /// </summary>
        /// <value>
        /// The edit cluster window.
        /// </value>
        public string EditClusterWindow
        {
            get
            {
                return this.FormatHelpLink("{0}" + this.Defaultpath + "{1}/{2}", "Sites-and-gateways");
            }
        }

        /// <summary>
        /// Gets the reset password.
        /// </summary>
        /// <value>
        /// The reset password.
        /// </value>
        public string ResetPassword
        {
            get
            {
                // Delegates to LoginWindow, so it follows the same language and version rules and
                // always gives the same URL as the login window.
                return this.LoginWindow;
            }
        }

        /// <summary>
        /// Construct help link
        /// </summary>
        /// <param name="link">Link string</param>
        /// <param name="linkIndex">Link index</param>
        /// <param name="isTranslate">Has translations?</param>
        /// <returns>Help link</returns>
        private string FormatHelpLink(string link, string linkIndex, bool isTranslate = true)
        {
            // link format ("{0}" + Defaultpath + "{1}/{2}")
            string docPath = @"https://docs.vendor.example";

            // Set help path language
            string previousPath = this.Defaultpath;
            this.SetHelpathLangCode();
            link = link.Replace(previousPath, this.Defaultpath);

            // Set reference help version
            string macHelpVersion;
            // The version folder comes from the running assembly's own version, not from the
            // macVersion table. Only Major and Minor are used, so builds and revisions of one
            // release all share one manual folder.
            System.Version appVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            // Minor is padded to two digits. For example, version 9.0.x.x gives "9.00" and 1.5.x.x
            // gives "1.05". A minor of 123 is not cut and gives "1.123".
            macHelpVersion = string.Format("{0}.{1:00}", appVersion.Major, appVersion.Minor);

            // The English page name is the default. It is used whenever translation is turned off
            // or the operator's language is not French.
            string option = linkIndex;

            // check language to select relevant path
            if (isTranslate && IsFrenchLangSelected())
            {
                // Only page names in the frenchTranslation table change. Any other name is passed
                // through in English.
                option = SetTranslateEngToFrench(linkIndex);
            }

            // Fills the three slots of the link pattern. For example, with English, version 9.0
            // and page "Event", it returns the documentation host +
            // "/vendor/r/Vendor/en-US/EntraPass-web-User-Manual/A/9.00/Event".
            return string.Format(link, docPath, macHelpVersion, option);
        }

        /// <summary>
        /// Gets the mac version.
        /// </summary>
        /// <value>
        /// The mac version.
        /// </value>
        private void GetMacVersion()
        {
            // Maps a product build string to a help version string. Keys must be unique because
            // Add throws on duplicates.
            this.macVersion.Add("1.30.0", "8.60");
            this.macVersion.Add("1.40.0", "8.71");
            this.macVersion.Add("1.50.0", "8.80");
            this.macVersion.Add("1.60.0", "9.00");
        }

        /// <summary>
        /// Get Mac affected version
        /// </summary>
        /// <param name="macBuildVersion">Version of Mac</param>
        /// <returns>Mac affects version</returns>
        private string GetMacHelpVersion(string macBuildVersion)
        {
            // Returns null when the build string is not in the table. The match is exact string
            // equality, so "1.30" does not match "1.30.0".
            return this.macVersion.Where(x => x.Key == macBuildVersion).Select(x => x.Value).FirstOrDefault();
        }

        /// <summary>
        /// Sets the help path lang code.
        /// </summary>
        private void SetHelpathLangCode()
        {
            // With no signed-in operator, such as on the login screen, Defaultpath is left as it
            // is.
            if (ApplicationContext.Current.SmartService.Operator != null)
            {
                // This repeats the operator null check made in IsFrenchLangSelected. The outer
                // test only skips the call when no one is signed in.
                if (this.IsFrenchLangSelected())
                {
                    // This assignment changes the field for this instance. Every link built later
                    // by the same object uses the French manual root. Nothing in this class sets
                    // the English root again.
                    this.Defaultpath = "/vendor/r/Vendor/fr-CA/EntraPass-web-Guide-d-utilisation/A/";
                }
            }
        }

        /// <summary>
        /// Determines whether [is french lang selected].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if [is french lang selected]; otherwise, <c>false</c>.
        /// </returns>
        private bool IsFrenchLangSelected()
        {
            // Checks for null first, so it is callable before sign-in and returns false then. The
            // match is an exact, case-sensitive comparison with "fr". A code such as "fr-CA" or
            // "FR" does not select French.
            return ApplicationContext.Current.SmartService.Operator != null && ApplicationContext.Current.SmartService.Operator.LanguageCode == "fr";
        }

        /// <summary>
        /// Gets the French translated text.
        /// </summary>
        private void GetFrenchTranslatedText()
        {
            // Keys must match the English page names passed by the properties exactly, including
            // case and hyphens. A name without an entry silently stays in English.
            this.frenchTranslation.Add("Getting-started", "Debuter");
            this.frenchTranslation.Add("Views", "Vues");
            this.frenchTranslation.Add("Switch-account", "Basculer-vers-un-autre-compte");
            this.frenchTranslation.Add("Cardholder", "Detenteur-de-la-carte");
            this.frenchTranslation.Add("Adding-a-cardholder", "Ajouter-un-detenteur-de-carte");
            this.frenchTranslation.Add("Event", "Evenement");
            // Entries whose French text equals the English one still count as translated. Keeping
            // them makes the French path explicit for these pages.
            this.frenchTranslation.Add("Video", "Video");
            this.frenchTranslation.Add("Map", "Carte");
            this.frenchTranslation.Add("Operations", "Operations");
            this.frenchTranslation.Add("Intrusion", "Intrusion");
            this.frenchTranslation.Add("Report", "Rapport");
            this.frenchTranslation.Add("Generating-a-quick-report", "Generer-un-rapport-rapide");
            this.frenchTranslation.Add("Generating-a-cardholder-report", "Generer-un-rapport-du-detenteur-de-carte");
            this.frenchTranslation.Add("Generating-a-component-report", "Generer-un-rapport-sur-les-composants");
            this.frenchTranslation.Add("Generating-a-custom-report", "Generer-un-rapport-personnalise");
            this.frenchTranslation.Add("Action-scheduler", "Planificateur-d-actions");
            this.frenchTranslation.Add("Access-level", "Niveau-d-acces");
            this.frenchTranslation.Add("Schedule", "Horaire");
            this.frenchTranslation.Add("Holiday", "Jour-ferie");
            this.frenchTranslation.Add("Operator", "Operateur");
            this.frenchTranslation.Add("Tenant-list", "Liste-des-residents");
            this.frenchTranslation.Add("Hardware-setup", "Configuration-du-materiel");
            this.frenchTranslation.Add("Sites-and-gateways", "Sites-et-passerelles");
            this.frenchTranslation.Add("Connections", "Connexions");
            this.frenchTranslation.Add("Controllers", "Controleurs");
            // The combined page has its own entry. The lookup matches whole keys, so it is not
            // built from the Doors, Relays and Inputs entries.
            this.frenchTranslation.Add("Doors-Relays-Inputs", "Portes-Relais-Entrees");
            this.frenchTranslation.Add("Doors", "Portes");
            this.frenchTranslation.Add("Relays", "Relais");
            this.frenchTranslation.Add("Inputs", "Entrees");
            this.frenchTranslation.Add("Site-info", "Info-site");
        }

        /// <summary>
        /// Sets the translate eng to french.
        /// </summary>
        /// <param name="txtEnglish">English text</param>
        /// <returns>French translated text</returns>
        private string SetTranslateEngToFrench(string txtEnglish)
        {
            // Trims the requested name before the lookup. The stored keys are not trimmed, so they
            // must hold no surrounding spaces. The lookup walks the whole table, while the indexer
            // would hash the key.
            var value = this.frenchTranslation.Where(x => x.Key == txtEnglish.Trim()).Select(x => x.Value).FirstOrDefault();
            // A missing key yields null from FirstOrDefault, and an empty French value is treated
            // the same way. Both fall back to the English text.
            if (!string.IsNullOrEmpty(value))
            {
                return value;
            }
            else
            {
                // Returns the name untrimmed, exactly as passed in.
                return txtEnglish;
            }
        }
    }
}
