/*
 * Holds the state a dialog window binds to: title, body content, error text, button tab order, and
 * whether cancel, help and close are available. Three constructors fill it in different ways: from
 * localisation keys looked up in the current language, from text the caller has already resolved,
 * or from a web request error object. Mode decides which branch runs. Warning and Error each get
 * their own button layout, while Information sets the fewest properties. Every property is stored
 * through the base class's GetValue and SetValue, so the class declares no fields of its own.
 */
using System.Windows;


using Renvenor.Entrapass.Business;
using Renvenor.Entrapass.Framework.Contexts;
using Renvenor.Entrapass.Framework.Resources;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Enums;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Entities;
using System.Reactive.Threading.Tasks;
using System.Reactive.Linq;
using Indeed.Services;
using System.Reactive.Disposables;

using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Framework.Helpers;
using Indeed.Commands;








namespace Renvenor.Entrapass.ViewModels.Dialog
{
    /// <summary>
    /// Specifies the ViewModel associated with a Dialog Window
    /// </summary>
    public class DialogWindowViewModel : ChildWindowViewModelBase
    {
        #region Override Event Methods

        /// <summary>
        /// Called when the window loads.
        /// </summary>
        /// <param name="firstLoad">true when the window is loaded for the first time</param>
        protected override void OnLoaded(bool firstLoad)
        {
            // The base load handling runs before IsBusy is cleared, and the clearing happens on
            // every load, not just when firstLoad is true.
            base.OnLoaded(firstLoad);

            this.IsBusy = false;
        }

        #endregion


        #region Constructor



        /// <summary>
        /// Looks up the title and content by key in the current language. For Warning and
        /// Information the key names the resource set, whereas for Error it is the entry read from
        /// the StandardErrorDTOWindow set and is also passed as the final argument. A Mode other
        /// than these three sets only the help fields and Mode.
        /// </summary>
        public DialogWindowViewModel(
            DialogWindowMode mode,
            string localisationKey,
            string helpKey = null,
            object defaultResultValue = null,
            string errorMessage = "")
        {
            this.HelpButtonVisible = true;
            this.HelpKey = helpKey;
            this.Mode = mode;


            if (mode == DialogWindowMode.Warning)
            {
                this.Title = ResourceExtensions.GetResource(localisationKey, "Dialog", "Title", LanguageContext.Instance.Current);
                this.Content = ResourceExtensions.GetResource(localisationKey, "Dialog", "Content", LanguageContext.Instance.Current);
                // Warning is the only mode in this constructor with a Cancel button, which comes
                // before OK in tab order, and only this branch stores defaultResultValue.
                this.HasCancelButton = true;
                this.CancelButtonTabIndex = 0;
                this.OKButtonTabIndex = 1;
                this.UserCanClose = false;
                this.DefaultResultValue = defaultResultValue;
            }
            else if (mode == DialogWindowMode.Error)
            {

                this.Content = ResourceExtensions.GetResource("StandardErrorDTOWindow", "Error", localisationKey, LanguageContext.Instance.Current, localisationKey);
                this.Title = ResourceExtensions.GetResource("StandardErrorDTOWindow", "WindowTitle", "Title", LanguageContext.Instance.Current, "");
                this.UserCanClose = true;
                // A null or empty errorMessage is replaced by the shared EmptyErrorMessage
                // resource text.
                this.ErrorMessage = !string.IsNullOrEmpty(errorMessage) ? errorMessage : ResourceExtensions.GetResource("DialogWindow", "EmptyErrorMessage", "Content", LanguageContext.Instance.Current);
                this.OKButtonTabIndex = 0;
            }
            else if (mode == DialogWindowMode.Information)
            {
                this.Title = ResourceExtensions.GetResource(localisationKey, "Dialog", "Title", LanguageContext.Instance.Current);
                this.Content = ResourceExtensions.GetResource(localisationKey, "Dialog", "Content", LanguageContext.Instance.Current);
                this.OKButtonTabIndex = 0;
                this.UserCanClose = false;
            }
        }



        /// <summary>
        /// Takes text that is already resolved instead of keys, and hides the help button. For
        /// Information mode only the shared assignments run, so OKButtonTabIndex and UserCanClose
        /// keep whatever values they start with.
        /// </summary>
        public DialogWindowViewModel(
            DialogWindowMode mode,
            string displayedLabel,
            string displayedTitle,
            string buttonLabel,
            string errorMessageDetails = "")
        {
            this.Mode = mode;
            this.OkButtonContent = buttonLabel;
            this.Title = displayedTitle;
            this.Content = displayedLabel;
            this.HelpButtonVisible = false;
            
            if (mode == DialogWindowMode.Warning)
            {

                this.HasCancelButton = true;
                this.CancelButtonTabIndex = 0;
                this.OKButtonTabIndex = 1;
                this.UserCanClose = false;
            }
            else if (mode == DialogWindowMode.Error)
            {
                this.UserCanClose = true;
                this.OKButtonTabIndex = 0;
                // In Error mode the roles shift: displayedLabel becomes ErrorMessage, and Content
                // is replaced by errorMessageDetails. For example, displayedLabel "Save failed"
                // with empty details gives ErrorMessage "Save failed" and Content set to the
                // EmptyErrorMessage resource text.
                this.ErrorMessage = !string.IsNullOrEmpty(displayedLabel) ? displayedLabel : ResourceExtensions.GetResource("DialogWindow", "EmptyErrorMessage", "Content", LanguageContext.Instance.Current);
                this.Content = !string.IsNullOrEmpty(errorMessageDetails) ? errorMessageDetails : ResourceExtensions.GetResource("DialogWindow", "EmptyErrorMessage", "Content", LanguageContext.Instance.Current);
            }
        }


        /// <summary>
        /// Always builds an Error dialog whose Content is the error object itself rather than a
        /// string, so the view decides how to present it. epWebError must not be null because
        /// FriendlyError is read from it, and EPError is not assigned here.
        /// </summary>
        public DialogWindowViewModel(
            EntrapassWebRequestError epWebError,
            string displayedTitle,
            string buttonLabel )
        {
            this.Mode = DialogWindowMode.Error;
            this.OkButtonContent = buttonLabel;
            this.Title = displayedTitle;
            this.HelpButtonVisible = false;


                this.UserCanClose = true;
                this.OKButtonTabIndex = 0;
               
                this.ErrorMessage = !string.IsNullOrEmpty(epWebError.FriendlyError) ? epWebError.FriendlyError : ResourceExtensions.GetResource("DialogWindow", "EmptyErrorMessage", "Content", LanguageContext.Instance.Current);
                this.Content = epWebError;
            
        }



        public bool HelpButtonVisible
        {
            get { return this.GetValue(() => this.HelpButtonVisible); }
            set { this.SetValue(() => this.HelpButtonVisible, value); }
        }

        public int CancelButtonTabIndex
        {
            get { return this.GetValue(() => this.CancelButtonTabIndex); }
            set { this.SetValue(() => this.CancelButtonTabIndex, value); }
        }

        public int OKButtonTabIndex
        {
            get { return this.GetValue(() => this.OKButtonTabIndex); }
            set { this.SetValue(() => this.OKButtonTabIndex, value); }
        }

        public bool HasCancelButton
        {
            get { return this.GetValue(() => this.HasCancelButton); }
            set { this.SetValue(() => this.HasCancelButton, value); }
        }

        public string OkButtonContent
        {
            get { return this.GetValue(() => this.OkButtonContent); }
            set { this.SetValue(() => this.OkButtonContent, value); }
        }
        
        public string Title
        {
            get { return this.GetValue(() => this.Title); }
            set { this.SetValue(() => this.Title, value); }
        }

        /// <summary>
        /// Typed as object because the third constructor stores an EntrapassWebRequestError here
        /// while the others store strings.
        /// </summary>
        public object Content
        {
            get { return this.GetValue(() => this.Content); }
            set { this.SetValue(() => this.Content, value); }
        }

        public string ErrorMessage
        {
            get { return this.GetValue(() => this.ErrorMessage); }
            set { this.SetValue(() => this.ErrorMessage, value); }
        }

        public string HelpKey
        {
            get { return this.GetValue(() => this.HelpKey); }
            set { this.SetValue(() => this.HelpKey, value); }
        }

        public bool UserCanClose
        {
            get { return this.GetValue(() => this.UserCanClose); }
            set { this.SetValue(() => this.UserCanClose, value); }
        }

        /// <summary>
        /// Unlike the other getters, this one passes a second delegate returning true, and none of
        /// the constructors set this property.
        /// </summary>
        public bool HasCloseButton
        {
            get { return this.GetValue(() => this.HasCloseButton, () => true); }
            set { this.SetValue(() => this.HasCloseButton, value); }
        }

        public DialogWindowMode Mode
        {
            get { return this.GetValue(() => this.Mode); }
            set { this.SetValue(() => this.Mode, value); }
        }

        public EntrapassWebRequestError EPError
        {
            get { return this.GetValue(() => this.EPError); }
            set { this.SetValue(() => this.EPError, value); }
        }


        #endregion
    }
}
