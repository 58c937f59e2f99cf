/*
 * Holds the state behind a system's login and management cards: it wraps a SystemModel, mirrors
 * some of its fields into display properties, and calls the application's server and system
 * services to fetch settings, check the server type, connect, save and delete.
 * Model_PropertyChanged keeps the delete button, title, powered-by text, secure label, logo and
 * welcome text in step with the model, and the constructor runs the same checks once for the
 * starting state. Show picks the single visible card, and VersionCheckAsync with IsMacCheckAsync
 * drive the check card's message and buttons. Changes are persisted through SaveAsync, which adds
 * or updates depending on whether Id is empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Operators;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Systems;
using Renvenor.Entrapass.Web.Business.Models;
using Renvenor.Entrapass.Web.Server.Business.Models;
using Renvenor.Entrapass.Web.UI.Resources;
namespace Renvenor.Entrapass.Web.UI.Login
{

    public class SystemViewModel : ViewModelBase
    {
        /// <summary>
        /// Each value names the one card Show makes visible; Default shows the main card.
        /// </summary>
        public enum Panels
        {
            Edit,
            Connect,
            Add,
            ResetPassword,
            FieldTechSwitchAccount,
            Default
        }
        /// <summary>
        /// Wraps a fresh SystemModel and marks it IsNew; SaveAsync adds it only if that model's Id
        /// is Guid.Empty.
        /// </summary>
        public SystemViewModel()
            :this(new SystemModel())
        {
            IsNew = true;
        }
        readonly Lazy<ResetPasswordValidator> resetPasswordValidator = new Lazy<ResetPasswordValidator>(() => new ResetPasswordValidator());

        /// <summary>
        /// Subscribes to the model before deriving MacText, the secure label and the logo and text
        /// from its current values, so later changes to IsHattrix, Secured, ServerSettings and Id
        /// go through Model_PropertyChanged. The Id-dependent delete button and title are not set
        /// here; they are only computed when Id changes.
        /// </summary>
        public SystemViewModel(SystemModel model)
        {
            Model = model;

            this.SecureConnectionVisibility = ENVisibility.Collapsed;

            Model.PropertyChanged += Model_PropertyChanged;

            CheckForMac();

            CheckForSecureUnsecured();

            CheckLogoAndText();
        }

        /// <summary>
        /// Checks is view model is creating new system 
        /// </summary>
        public bool IsNew { get; }

        /// <summary>
        /// Gets visibility of hidden options, visible if QA mode is enabled
        /// </summary>
        public ENVisibility QaModeEnabled
        {
            get
            {
                if (!ApplicationContext.QaModeEnabled)
                {
                    return ENVisibility.Collapsed;
                }

                return ENVisibility.Visible;
            }
        }


        /// <summary>
        /// Gets or sets logo
        /// </summary>
        [JsonIgnore]
        public byte[] Logo
        {
            get { return GetProperty(CResources.RIMG_Login_logoEntraPass_jpg.Data); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// Gets or sets the welcome message text
        /// </summary>
        public string LogoText
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public ENVisibility LogoTextVisibility
        {
            get { return GetProperty(ENVisibility.Hidden); }
            set { SetProperty(value); }
        }

        public SystemModel Model { get; set; }

        /// <summary>
        /// Null until ValidateIsMac or IsMacCheckAsync assigns it, unless set from outside.
        /// </summary>
        public IsMacModel IsMacModel { get; set; }

        /// <summary>
        /// Gets or sets delete button visibility
        /// </summary>
        public ENVisibility ShowDeleteButton
        {
            get { return GetProperty<ENVisibility>(); }
            set { SetProperty(value); }
        }
        
        /// <summary>
        /// Gets or sets create card visibility 
        /// </summary>
        public ENVisibility CreateCardVisibility
        {
            get { return GetProperty<ENVisibility>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// Gets or sets edit card visibility 
        /// </summary>
        public ENVisibility EditCardVisibility
        {
            get { return GetProperty<ENVisibility>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// Gets or sets main card visibility
        /// </summary>
        public ENVisibility MainCardVisibility
        {
            get { return GetProperty<ENVisibility>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// Gets or sets reset password card visibility
        /// </summary>
        public ENVisibility ResetPassswordCardVisibility
        {
            get { return GetProperty<ENVisibility>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// Gets or sets connect card visibility
        /// </summary>
        public ENVisibility ConnectCardVisibility
        {
            get { return GetProperty<ENVisibility>(); }
            set { SetProperty(value); }
        }

        public ENVisibility CheckVisibility
        {
            get { return GetProperty(ENVisibility.Collapsed); }
            set { SetProperty(value); }
        }

        public string CheckMessage
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public ENVisibility CheckDownloadVisibility
        {
            get { return GetProperty(ENVisibility.Collapsed); }
            set { SetProperty(value); }
        }

        public ENVisibility CheckTryAgainVisibility
        {
            get { return GetProperty(ENVisibility.Collapsed); }
            set { SetProperty(value); }
        }

        public ENVisibility CheckSkipVisibility
        {
            // Visible only in QA mode; otherwise Hidden, while the other check controls start
            // Collapsed.
            get { return GetProperty(ApplicationContext.QaModeEnabled ? ENVisibility.Visible : ENVisibility.Hidden); }
            set { SetProperty(value); }
        }


        public string MacText
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string SecureUnsecureConnectionLabelText
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public ENVisibility SecureConnectionVisibility
        {
            get { return GetProperty<ENVisibility>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// Gets or sets username
        /// </summary>
        public string Username
        {
            get
            {
                return Model.Username;
            }
            set
            {
                // Strips trailing NUL characters before storing, so "admin" followed by two NULs
                // becomes "admin" in the model. The getter reads back from the model, so it
                // returns the trimmed value while SetProperty receives the raw one; a null value
                // stores null.
                Model.Username = value?.ToString().TrimEnd('\0');
                SetProperty(value);
            }
        }

        /// <summary>
        /// Gets or sets password
        /// </summary>
        public string Password
        {
            get
            {
                return Model.Password;
            }
            set
            {
                // Same trailing-NUL trimming as Username.
                Model.Password = value?.ToString().TrimEnd('\0');
                SetProperty(value);
            }
        }

        /// <summary>
        /// Gets if SSO Login is active for this user
        /// </summary>
        public ENVisibility SSOLoginActive
        {
            get { return GetProperty<ENVisibility>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// Gets or sets server url
        /// </summary>
        public string ServerUrl
        {
            // Unlike Username, an entered URL stays only in the view model until UpdateServerUri
            // parses it into Model.ServerUri.
            get { return GetProperty(Model.ServerUri?.AbsoluteUri); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// Gets or sets email to send password reset link
        /// </summary>
        public string EmailText
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// Gets or sets edit card title text
        /// </summary>
        public string EditCardTitleText
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public LightAccountModel SwitchAccountModel
        {
            get { return GetProperty<LightAccountModel>(); }
            set { SetProperty(value); }
        }


        /// <summary>
        /// Make all repeated checks of system on save
        /// </summary>
        [JsonIgnore]
        public bool CheckSystemOnSave
        {
            get { return GetProperty<bool>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// Fires on model property change
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="propertyChangedEventArgs">property changed  args</param>
        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Only these four model properties trigger work; any other property name is ignored. A
            // saved system with a non-empty Id shows the delete button and uses Model.Name as the
            // edit title, while Guid.Empty collapses the button and uses the AddNewSystem title.
            if (propertyChangedEventArgs.PropertyName == nameof(Model.Id))
            {
                ShowDeleteButton = Model.Id != Guid.Empty ? ENVisibility.Visible : ENVisibility.Collapsed;

                EditCardTitleText = Model.Id != Guid.Empty ? Model.Name : SR.AddNewSystem;
            }

            if (propertyChangedEventArgs.PropertyName == nameof(Model.IsHattrix))
            {
                CheckForMac();
            }

            if (propertyChangedEventArgs.PropertyName == nameof(Model.Secured))
            {
                CheckForSecureUnsecured();
            }

            if (propertyChangedEventArgs.PropertyName == nameof(Model.ServerSettings))
            {
                CheckLogoAndText();
            }
        }

        public bool NeedToUpdatePassword()
        {
            // True only when the current operator's ResetPassword field is exactly the string "1";
            // any other value means no forced update.
            return ApplicationContext.SmartService.Operator.ResetPassword == "1";
        }

        private void CheckForMac()
        {
            // IsHattrix is nullable: null clears the powered-by text, while true or false picks
            // one of two texts.
            if (Model.IsHattrix != null)
            {
                MacText = Model.IsHattrix.Value ? SR.PoweredByHattrix : SR.PoweredByPelreria;
                return;
            }
            MacText = string.Empty;
        }

        private void CheckForSecureUnsecured()
        {
            // The label text is only set in the secured case; when unsecured it keeps its previous
            // text but is collapsed.
            if (Model.Secured)
            {
                SecureUnsecureConnectionLabelText = SR.SecuredConnection;
                SecureConnectionVisibility = ENVisibility.Visible;
            }
            else
            {
                SecureConnectionVisibility = ENVisibility.Collapsed;
            }
        }

        private void CheckLogoAndText()
        {
            // Uses the server's welcome image when both settings and image are present, otherwise
            // the bundled logo. A null, empty or whitespace welcome message collapses the text and
            // leaves LogoText unchanged.
            Logo = Model.ServerSettings?.WelcomeImage ?? CResources.RIMG_Login_logoEntraPass_jpg.Data;

            if (string.IsNullOrWhiteSpace(Model.ServerSettings?.WelcomeMessage))
            {
                this.LogoTextVisibility = ENVisibility.Collapsed;
                return;
            }

            this.LogoText = Model.ServerSettings.WelcomeMessage;
            this.LogoTextVisibility = ENVisibility.Visible;
        }

        /// <summary>
        /// Updates server Uri address
        /// </summary>
        public void UpdateServerUri()
        {
            string serverAddress = ServerUrl.Trim();

            if (!serverAddress.StartsWith(Uri.UriSchemeHttp))
            {
                serverAddress = $"{Uri.UriSchemeHttp}://{serverAddress}";
            }

            Model.ServerUri = new UriBuilder(serverAddress).Uri;
        }

        /// <summary>
        /// Validates And Updates Server Settings
        /// </summary>
        /// <returns>a task</returns>
        public async Task ValidateServerSettings(CancellationToken cancellationToken)
        {
            // Normalizes the URL first because the settings request reads Model.ServerUri.
            // ConfigureAwait(true) resumes on the captured context before ServerSettings is
            // assigned, and that assignment can reach UI-bound properties through
            // Model_PropertyChanged.
            UpdateServerUri();

            this.Model.ServerSettings = await this.ApplicationContext.ServerService.GetSettingsAsync(
                this.Model.ServerUri,
                cancellationToken).ConfigureAwait(true);
        }

        /// <summary>
        /// Validates if Mac
        /// </summary>
        /// <returns>a task</returns>
        public async Task ValidateIsMac(CancellationToken cancellationToken)
        {
            // The service result must be non-null, since its SmartServiceVersion is copied
            // straight into the model.
            this.IsMacModel = await ApplicationContext.SystemService.IsMacAsync(this.Model, cancellationToken);
            this.Model.SmartServiceVersion = IsMacModel.SmartServiceVersion;
        }

        /// <summary>
        /// Sends a password recovery email
        /// </summary>
        /// <param name="email">email</param>
        /// <returns>a task</returns>
        public async Task EmailPassword(string email)
        {
            await ApplicationContext.Current.SystemService.SendResetPasswordEmailAsync(this.Model, email);
        }

        /// <summary>
        /// Saves a view model
        /// </summary>
        /// <param name="clonedModel">view model to save</param>
        /// <param name="cancellationToken">cancellation token</param>
        /// <returns>a task</returns>
        public async Task SaveAsync(SystemViewModel clonedModel, CancellationToken cancellationToken)
        {
            // Copies the checked connection fields from the edited copy into this instance's
            // model. clonedModel.IsMacModel must be set, because its IsMac becomes IsHattrix. Id
            // and LastAccessed are not copied, so this model's own Id decides add versus update.
            this.Model.IsHattrix = clonedModel.IsMacModel.IsMac;
            this.Model.ServerUri = clonedModel.Model.ServerUri;
            this.Model.ServerSettings = clonedModel.Model.ServerSettings;
            this.Model.SmartServiceVersion = clonedModel.Model.SmartServiceVersion;
            this.Model.IpAddress = clonedModel.Model.IpAddress;
            this.Model.Name = clonedModel.Model.Name;
            this.Model.Port = clonedModel.Model.Port;
            this.Model.Password = clonedModel.Model.Password;
            this.Model.Username = clonedModel.Model.Username;
            this.Model.SmartServiceName = clonedModel.Model.SmartServiceName;
            this.Model.Secured = clonedModel.Model.Secured;

            // A blank name falls back to the system name in this instance's own IsMacModel, which
            // must then be non-null.
            if (string.IsNullOrWhiteSpace(this.Model.Name))
            {
                Model.Name = this.IsMacModel.SystemName;
            }

            // Guid.Empty marks a system not yet stored, so it is added; any other Id updates the
            // existing entry.
            if (this.Model.Id == Guid.Empty)
            {
                await ApplicationContext.Current.SystemService.AddAsync(this.Model, cancellationToken);
            }
            else
            {
                await ApplicationContext.Current.SystemService.UpdateAsync(this.Model, cancellationToken);
            }
        }

        /// <summary>
        /// Saves a view model
        /// </summary>
        /// <param name="cancellationToken">cancellation token</param>
        /// <returns>a task</returns>
        public async Task SaveAsync(CancellationToken cancellationToken)
        {
            if (this.Model.Id == Guid.Empty)
            {
                await ApplicationContext.Current.SystemService.AddAsync(this.Model, cancellationToken);
            }
            else
            {
                await ApplicationContext.Current.SystemService.UpdateAsync(this.Model, cancellationToken);
            }
        }

        /// <summary>
        /// Connects a system
        /// </summary>
        /// <param name="cancellationToken">cancellation token</param>
        /// <returns>a task</returns>
        public async Task Connect(CancellationToken cancellationToken, bool isSSO)
        {
            // isSSO selects the single sign-on connect path. Either way, a successful connect is
            // followed by stamping and saving the access time; if the connect call throws, the
            // timestamp is not updated.
            if (isSSO)
            {
                await ApplicationContext.Current.SystemService.SSOConnectAsync(this.Model, cancellationToken);
            }
            else
            {
                await ApplicationContext.Current.SystemService.ConnectAsync(this.Model, cancellationToken);
            }

            await TimeStampConnection(cancellationToken);
        }

        /// <summary>
        /// Updates the time stamp a system
        /// </summary>
        /// <param name="cancellationToken">cancellation token</param>
        /// <returns>a task</returns>
        private async Task TimeStampConnection(CancellationToken cancellationToken)
        {
            // Stamps local time through DateTime.Now, then persists through SaveAsync, which adds
            // the system if its Id is still empty.
            this.Model.LastAccessed = DateTime.Now;
            await SaveAsync(cancellationToken);
        }

        /// <summary>
        /// Deletes a view model
        /// </summary>
        /// <param name="cancellationToken">cancellation token</param>
        /// <returns>a task</returns>
        public async Task DeleteAsync(CancellationToken cancellationToken)
        {
            await ApplicationContext.Current.SystemService.DeleteAsync(this.Model.Id, cancellationToken);
        }

        public IEnumerable<LightAccountModel> TechFieldAccounts()
        {
            // Returns null rather than an empty sequence when there are no accounts, so callers
            // must check for null.
            var operatorAccounts = ApplicationContext.Current.SystemService.GetTechFieldsAccounts();

            if (operatorAccounts.Any())
            {
                return operatorAccounts;
            }

            return null;
        }

        public async Task FieldTechSwitchAccount(int accountId)
        {
             await ApplicationContext.Current.SystemService.SwitchAccountAsync(accountId);
        }

        /// <summary>
        /// Gets or sets field tech switch account card visibility 
        /// </summary>
        public ENVisibility FieldTechSwitchAccountVisibility
        {
            get { return GetProperty<ENVisibility>(); }
            set { SetProperty(value); }
        }

        public void Show(Panels panel)
        {
            // Collapses all six cards first so exactly one is visible afterwards, and Add also
            // hides the delete button. An undefined enum value throws after the cards are already
            // collapsed.
            this.ConnectCardVisibility = ENVisibility.Collapsed;
            this.CreateCardVisibility = ENVisibility.Collapsed;
            this.EditCardVisibility = ENVisibility.Collapsed;
            this.MainCardVisibility = ENVisibility.Collapsed;
            this.ResetPassswordCardVisibility = ENVisibility.Collapsed;
            this.FieldTechSwitchAccountVisibility = ENVisibility.Collapsed;

            switch (panel)
            {
                case Panels.Edit:
                    this.EditCardVisibility = ENVisibility.Visible;
                    break;
                case Panels.Connect:
                    this.ConnectCardVisibility = ENVisibility.Visible;
                    break;
                case Panels.Add:
                    this.ShowDeleteButton = ENVisibility.Collapsed;
                    this.CreateCardVisibility = ENVisibility.Visible;
                    break;
                case Panels.ResetPassword:
                    this.ResetPassswordCardVisibility = ENVisibility.Visible;
                    break;
                case Panels.FieldTechSwitchAccount:
                    this.FieldTechSwitchAccountVisibility = ENVisibility.Visible;
                    break;
                case Panels.Default:
                    this.MainCardVisibility = ENVisibility.Visible;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(panel), panel, null);
            }
        }

        /// <summary>
        /// Checks server settings and mac uri
        /// </summary>
        /// <returns>check result</returns>
        public async Task<bool> VersionCheckAsync(CancellationToken cancellationToken)
        {
            // Resets the check card on each run so messages from an earlier attempt do not linger.
            this.CheckVisibility = ENVisibility.Collapsed;
            this.CheckDownloadVisibility = ENVisibility.Collapsed;
            this.CheckTryAgainVisibility = ENVisibility.Collapsed;

            try
            {
                // The fetched settings, even when null, are stored and saved before any branching.
                var serverSettings = await this.ApplicationContext.ServerService.GetSettingsAsync(this.Model.ServerUri, cancellationToken);
                this.Model.ServerSettings = serverSettings;
                await SaveAsync(cancellationToken);                

                // No settings leads to the server-type check with version comparison. Settings
                // whose ServerVersion equals the running entry assembly's version lead to the
                // check without comparison. Any other version shows the mismatch message with the
                // download button and returns false.
                if (serverSettings == null)
                {
                    return await IsMacCheckAsync(true, cancellationToken);
                }
                if (serverSettings.ServerVersion == Assembly.GetEntryAssembly().GetName().Version)
                {
                  return await IsMacCheckAsync(false, cancellationToken);  
                }
                this.CheckVisibility = ENVisibility.Visible;
                this.CheckMessage = SR.SystemVersionMismatchText;
                this.CheckDownloadVisibility = ENVisibility.Visible;
                return false;
            }
            catch (Exception)
            {
                // Reached on any failure of the settings fetch or save. With no
                // SmartServiceVersion recorded there is nothing to compare, so the communication
                // error with Try Again is shown. Otherwise the version-comparing server-type check
                // decides, and a second failure shows the same error.
                if (string.IsNullOrEmpty(this.Model.SmartServiceVersion))
                {
                    this.CheckVisibility = ENVisibility.Visible;
                    this.CheckMessage = SR.SystemCommunicationError;
                    this.CheckTryAgainVisibility = ENVisibility.Visible;
                    return false;
                }

                try
                {
                    return await IsMacCheckAsync(true, cancellationToken);
                }
                catch
                {
                    this.CheckVisibility = ENVisibility.Visible;
                    this.CheckMessage = SR.SystemCommunicationError;
                    this.CheckTryAgainVisibility = ENVisibility.Visible;
                    return false;
                }
            }
        }

        /// <summary>
        /// Gets whether the app is updated
        /// </summary>
        private bool IsAppUpdated()
        {
            return true;
        }

        /// <summary>
        /// Checks mac uri
        /// </summary>
        /// <param name="checkVersion">check version</param>
        /// <returns>mac uri check result</returns>
        public async Task<bool> IsMacCheckAsync(bool checkVersion, CancellationToken cancellationToken)
        {
            // Queries the server type, records it in IsHattrix, refreshes MacText and saves,
            // whatever checkVersion is.
            this.IsMacModel = await this.ApplicationContext.SystemService.IsMacAsync(this.Model, cancellationToken);
            this.Model.IsHattrix = this.IsMacModel.IsMac;
            CheckForMac();

            await SaveAsync(cancellationToken);

            if (!checkVersion)
            {
                return true;
            }

            // Compares the version reported now with the one stored on the model, which this
            // method does not overwrite. With "5.1" stored, a reported "5.1" passes, while "5.2"
            // shows the communication error with Try Again and returns false.
            if (this.IsMacModel.SmartServiceVersion == this.Model.SmartServiceVersion)
            {
                return true;
            }

            this.CheckVisibility = ENVisibility.Visible;
            this.CheckMessage = SR.SystemCommunicationError;
            this.CheckTryAgainVisibility = ENVisibility.Visible;

            return false;
        }

        public void ExecuteDownload()
        {
            // Opens the server's address through the operating system, then ends the whole process
            // with exit code 0, so nothing after this call runs.
            System.Diagnostics.Process.Start(this.Model.ServerUri.AbsoluteUri);

            Environment.Exit(0);
        }
    }
}
