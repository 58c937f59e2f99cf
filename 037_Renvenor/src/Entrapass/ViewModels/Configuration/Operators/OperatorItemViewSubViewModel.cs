/*
 * Backs a child window that shows or edits one operator. The constructor either loads an existing
 * operator by id or starts from a blank OperatorItemInfo. It then fills the lookup lists the form
 * binds to: languages, bad-password counts, reset-day counts, and security levels and workspaces
 * fetched through REST queries. The operator's picture is loaded through a separate pipeline that
 * ends in InitPicture, which sets Thumbnail and OperatorPicture on the dispatcher. IsValid checks
 * the entered fields in a fixed order and publishes the first failure through ErrorMessage and
 * IsVisibleErrorMessage. Every observable property is stored in the base class through GetValue
 * and SetValue, keyed by the property expression.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.IO;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Media.Imaging;
using Indeed.Utils;
using Renvenor.Entrapass.Business.Commands.Pictures;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Framework.Contexts;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Commands;
using Renvenor.Entrapass.ViewModels.Enums;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.ViewModels.Commands.Generic;
using Renvenor.Entrapass.Business.Queries.Operators;
using Renvenor.Entrapass.Business.Queries.Pictures;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Resources;
using Renvenor.Entrapass.Business.Enums;

namespace Renvenor.Entrapass.ViewModels.Configuration.Operators
{
    /// <summary>
    /// Also implements IDataErrorInfo, so bindings can ask it for per-field errors.
    /// </summary>
    public class OperatorItemViewSubViewModel : ChildWindowViewModelBase, IDataErrorInfo
    {
        #region Observable Properties

        public IEnumerable<Tuple<string, string>> OperatorLanguage
        {
            get { return GetValue<IEnumerable<Tuple<string, string>>>(() => OperatorLanguage); }
            set { SetValue(() => OperatorLanguage, value); }
        }

        public List<Tuple<int, int>> DisableOnBadPswCount
        {
            get { return GetValue<List<Tuple<int, int>>>(() => DisableOnBadPswCount); }
            set { SetValue(() => DisableOnBadPswCount, value); }
        }

        public List<Tuple<int, int>> DayBeforeResetPswCount
        {
            get { return GetValue<List<Tuple<int, int>>>(() => DayBeforeResetPswCount); }
            set { SetValue(() => DayBeforeResetPswCount, value); }
        }

        public List<SecurityLevelInfo> SecurityLevels
        {
            get { return GetValue<List<SecurityLevelInfo>>(() => SecurityLevels); }
            set { SetValue(() => SecurityLevels, value); }
        }

        public List<WorkspaceInfo> Workspaces
        {
            get { return GetValue<List<WorkspaceInfo>>(() => Workspaces); }
            set { SetValue(() => Workspaces, value); }
        }

        //FK_Operator
        public int? FkOperatorFilter
        {
            get { return GetValue<int?>(() => FkOperatorFilter); }
            set { SetValue(() => FkOperatorFilter, value); }
        }
        public int? FkOperatorConfig
        {
            get { return GetValue<int?>(() => FkOperatorConfig); }
            set { SetValue(() => FkOperatorConfig, value); }
        }

        public SecurityLevelInfo CurrentSecurityLevel
        {
            get { return GetValue<SecurityLevelInfo>(() => CurrentSecurityLevel); }
            set { SetValue(() => CurrentSecurityLevel, value); }
        }

        public bool GetPictureIsExecuting
		{
			get { return GetValue<bool>(() => GetPictureIsExecuting); }
			set { SetValue(() => GetPictureIsExecuting, value); }
		}

        public string HelpKey
        {
            get { return GetValue<string>(() => HelpKey); }
            set { SetValue(() => HelpKey, value); }
        }

        public bool? OperatorDisabled
        {
            get { return GetValue<bool?>(() => OperatorDisabled); }
            set { SetValue(() => OperatorDisabled, value); }
        }
        public bool? ChangePswNextLogon
        {
            get { return GetValue<bool?>(() => ChangePswNextLogon); }
            set { SetValue(() => ChangePswNextLogon, value); }
        }
        public bool? DayBeforeResetPsw
        {
            get { return GetValue<bool?>(() => DayBeforeResetPsw); }
            set { SetValue(() => DayBeforeResetPsw, value); }
        }
        public bool? UseExpirationDate
        {
			get { return GetValue<bool?>(() => UseExpirationDate); }
			set { SetValue(() => UseExpirationDate, value); }
        }

        public string OperatorLoginName
        {
            get { return GetValue<string>(() => OperatorLoginName); }
            set { SetValue(() => OperatorLoginName, value); }
        }

        //Password
        public string OperatorPassword
        {
            get { return GetValue<string>(() => OperatorPassword); }
            set { SetValue(() => OperatorPassword, value); }
        }

        //Confirm
        public string OperatorConfirmPassword
        {
            get { return GetValue<string>(() => OperatorConfirmPassword); }
            // Besides SetValue, the setter raises a change notification for the property by name a
            // second time.
            set { SetValue(() => OperatorConfirmPassword, value); NotifyPropertyChanged("OperatorConfirmPassword"); }
        }

        public OperatorItemInfo CurrentOperator
        {
            get { return GetValue<OperatorItemInfo>(() => CurrentOperator); }
            set { SetValue(() => CurrentOperator, value); }
        }

        public ChildWindowMode CurrentAction
        {
            get { return GetValue<ChildWindowMode>(() => CurrentAction); }
            set { SetValue(() => CurrentAction, value); }
        }

        public BitmapImage Thumbnail
        {
            get { return GetValue<BitmapImage>(() => Thumbnail); }
            set { SetValue(() => Thumbnail, value); }
        }

        public bool OperatorPictureHasBeenChanged { get; private set; }
        /// <summary>
        /// The setter is private and only InitPicture assigns it, once a non-empty picture stream
        /// has arrived.
        /// </summary>
        public DataFileInfo OperatorPicture
        {
            get { return GetValue<DataFileInfo>(() => OperatorPicture); }
            private set { SetValue(() => OperatorPicture, value); }
        }

        #endregion

        public OperatorItemViewSubViewModel(OperatorInfo currentOperator)
        {
            InitObserveableProperties();
            
			// The id is converted to an integer, and only a positive value counts as an existing
			// operator. For example, "12" loads operator 12, while "0" or a negative id opens a
			// new, empty OperatorItemInfo.
			if (currentOperator.Id.ToInt32() > 0)
            {
				LoadOperator(currentOperator.Id);
			}
			else
			{
				var operatorInfo = new OperatorItemInfo();
				CurrentOperator = operatorInfo;
			}

            // These lookups run whether the operator is new or loaded. The security level and
            // workspace lists are filled asynchronously when their queries answer.
            OperatorLangaugeList();
            LoadSecurityLevel();
            LoadWorkspace();
            BadPasswordCounter();
            ResetPasswordCounter();

            HasWarning = true;
        }
        #region ObservaleProperties

        public ChildWindowMode WindowMode
        {
            get { return GetValue<ChildWindowMode>(() => WindowMode); }
            set { SetValue(() => WindowMode, value); }
        }

        public DateTime? ExpirationDate
        {
            get { return GetValue<DateTime?>(() => ExpirationDate); }
            set { SetValue(() => ExpirationDate, value); }
        }
        #endregion
        
        #region Error messages

        public string ErrorMessage
        {
            get { return GetValue<string>(() => ErrorMessage); }
            set { SetValue(() => ErrorMessage, value); }
        }

        public bool ErrorMessageIsVisible
        {
            get { return GetValue<bool>(() => ErrorMessageIsVisible); }
            set { SetValue(() => ErrorMessageIsVisible, value); }
        }

        /// <summary>
        /// ResetErrorMessage and ShowErrorMessage switch this flag. ErrorMessageIsVisible is a
        /// separate property that neither helper touches.
        /// </summary>
        public bool IsVisibleErrorMessage
        {
            get { return GetValue<bool>(() => IsVisibleErrorMessage); }
            set { SetValue(() => IsVisibleErrorMessage, value); }
        }

        protected void ResetErrorMessage()
        {
            ErrorMessage = null;
            IsVisibleErrorMessage = false;
        }

        protected void ShowErrorMessage(string messageKey)
        {
            // The key is resolved to localized text for the current language before it is shown.
            ErrorMessage = GetResourceMessage(messageKey);
            IsVisibleErrorMessage = true;
        }
        #endregion


        #region Resources
        private string GetResourceMessage(string messageKey)
        {
            // Looks the key up in the ConfigurationOperatorWindowValidation resource group under
            // the Message attribute, for the current language, and passes the key itself as the
            // last argument.
            return "ConfigurationOperatorWindowValidation".GetResource("Message", messageKey, LanguageContext.Instance.Current, messageKey);
        }

        private string GetResource(string key)
        {
            // Same lookup pattern, but in the OperatorWindowView group, with the key as the
            // resource name and Text as the attribute.
            return "OperatorWindowView".GetResource(key, "Text", LanguageContext.Instance.Current, key);
        }
        #endregion

        #region Operators language settings
        private void OperatorLangaugeList()
        {
            // Each tuple pairs a language slot with the name shown for it. There are exactly two
            // entries, Primary and Secondary.
            OperatorLanguage = new List<Tuple<string, string>>
			{
				new Tuple<string, string>("Primary", "English"),
				new Tuple<string, string>("Secondary", "French"),
			};

        }
        #endregion

        #region PasswordSettings
        
        private void BadPasswordCounter()
        {
            // Builds the choices 1 to 10. Each tuple holds the same number twice, for example (3,
            // 3), so value and display text match.
            DisableOnBadPswCount = new List<Tuple<int, int>>();
                for (var i = 1; i <= 10; i++)
                {
                    DisableOnBadPswCount.Add(new Tuple<int, int>(i, i));
                }
        }

        private void ResetPasswordCounter()
        {
            DayBeforeResetPswCount= new List<Tuple<int, int>>();
            // Same pattern as the bad-password list, but spans 1 to 120, giving 120 entries.
            for (var i = 1; i <= 120; i++)
            {
                DayBeforeResetPswCount.Add(new Tuple<int, int>(i, i));
            }
        }
        #endregion

        public IObservable<bool> CanChangePictureCommand
        {
            // Emits one value and completes. It is true unless the signed-in operator's
            // HidePicture right is ReadOnly. A new observable is built each time the property is
            // read, so it reflects the right at that moment.
            get { return Observable.Return(RenvenorContext.Operator.HidePicture != VisibilityRight.ReadOnly); }
        }

        

        private void LoadSecurityLevel()
        {
            // Subscribe starts the query, and Do assigns the list as a side effect. A response
            // whose Items is null yields an empty list. Any error also leaves an empty list rather
            // than null, so the bound list is set after a failure too. Each ID goes through
            // Convert.ToInt32 to become the integer Id.
            new LoadSecurityLevelsQuery(RenvenorContext).Execute()
                .Cast<ArrayOfLightComponentOfSecurityLevel>()
                .OfType<ArrayOfLightComponentOfSecurityLevel>()
                .Do(levels => SecurityLevels =
                        levels.Items == null
                            ? new List<SecurityLevelInfo>()
                            : levels.Items.Select(level =>
                                new SecurityLevelInfo(level)
                                {
                                    Id = Convert.ToInt32(level.ID),
                                    Description = level.Description
                                }).ToList()
                    )
                    .Subscribe(_ => { }, error => SecurityLevels = new List<SecurityLevelInfo>());
        }
        private void LoadWorkspace()
        {
            // Mirrors LoadSecurityLevel for workspaces: null Items or an error both give an empty
            // list, and IDs are converted with Convert.ToInt32.
            new LoadWorkspacesQuery(RenvenorContext).Execute()
                .Cast<ArrayOfLightComponentOfWorkspace>()
                .OfType<ArrayOfLightComponentOfWorkspace>()
                .Do(spaces => Workspaces =
                        spaces.Items == null
                            ? new List<WorkspaceInfo>()
                            : spaces.Items.Select(space =>
                                new WorkspaceInfo(space)
                                {
                                    Id = Convert.ToInt32(space.ID),
                                    Description = space.Description
                                }).ToList()
                    )
                    .Subscribe(_ => { }, error => Workspaces = new List<WorkspaceInfo>());
        }


        private void InitObserveableProperties()
        {

        }

        /// <summary>
        /// GetPictureIsExecuting turns true when this method is called, not when the result is
        /// subscribed. A RestResponseException clears the flag and ends the sequence with nothing
        /// emitted. Any other response clears it in Do. Only MemoryStream responses with a length
        /// above zero reach InitPicture, so an empty picture leaves Thumbnail and OperatorPicture
        /// untouched.
        /// </summary>
        private IObservable<IRestResponse> LoadPicture(string operatorId)
        {
            GetPictureIsExecuting = true;
            return new LoadOperatorsPictureQuery(operatorId,RenvenorContext)
                    .Execute()
                    .Catch<IRestResponse, RestResponseException>(e =>
                    {
                        GetPictureIsExecuting = false;
                        return Observable.Empty<IRestResponse>();
                    })
                    .Do(x =>GetPictureIsExecuting = false)
                    .OfType<ValueRestResponse<MemoryStream>>()
                    .Where(stream => stream.Value.Length > 0)
                    .Do(InitPicture);
        }


        private void LoadOperator(string operatorId)
        {
            IsBusy = true;
            // IsBusy goes back to false in Finally, whether the query completes or fails. Null
            // results are dropped, so CurrentOperator stays unset if the service returns nothing.
            new LoadOperatorItemByIdQuery(operatorId,RenvenorContext)
                .Execute()
                .AttachErrorHandling(this, true, "LoadOperator")
                .OfType<OperatorInfoDTO>()
                .Cast<OperatorInfoDTO>()
                .Where(loadedOperator => loadedOperator != null)
                .Do(loadedOperator => CurrentOperator = new OperatorItemInfo(loadedOperator))
                .Finally(() => IsBusy = false)
                .Subscribe();
            // The picture load runs alongside the operator query, not after it. Both pipelines set
            // IsBusy to false when they end.
            var commands = new List<IObservable<object>>
			{
                LoadPicture(operatorId),
			};
            // Each command's RestResponseException is turned into an empty sequence before
            // merging, so one failed request does not end the merged stream. Completion and errors
            // both clear IsBusy.
            commands.Select(command => command.Catch<object, RestResponseException>(e => Observable.Empty<IRestResponse>()))
					.Merge()
					.Subscribe(
						_ => { },
						error => IsBusy = false,
						() => IsBusy = false);
        }
        
        private void InitPicture(ValueRestResponse<MemoryStream> response)
        {
            // The block runs through DispatcherHelper.SafeDispatch, which is where the BitmapImage
            // is created and the bound properties are set.
            DispatcherHelper.SafeDispatch(() =>
            { 
                 var bmp = new BitmapImage();
                bmp.SetSource(response.Value);
                Thumbnail = bmp;
                // The same MemoryStream read into the thumbnail is handed to DataFileInfo,
                // labelled with a .jpg extension.
                var stream = response.Value;

                OperatorPicture = new DataFileInfo(stream,".jpg");
            });
        }

        /// <summary>
        /// Checks run in this order and stop at the first failure, showing only that one message:
        /// name, login name, password, confirmation, then match. The password and confirmation are
        /// required unless CurrentAction is Edit. The password is read from CurrentOperator, while
        /// the confirmation is read from this view model's own property. For example, a new
        /// operator with password "a" and an empty confirmation fails with RequiredConfirmPassword.
        /// In Edit mode the same input passes the two required checks and then fails with
        /// ConfirmPasswordNotMatch.
        /// </summary>
        private bool IsValid()
        {
            // Clears any earlier message, so a form that now passes shows no stale error.
            ResetErrorMessage();
            if (CurrentOperator.OperatorName.IsNullOrEmpty())
            {
                ShowErrorMessage("RequiredNames");
                return false;
            }
            if (CurrentOperator.OperatorLoginName.IsNullOrEmpty())
            {
                ShowErrorMessage("RequiredLoginName");
                return false;
            }
            if (CurrentOperator.OperatorPassword.IsNullOrEmpty() && !(CurrentAction == ChildWindowMode.Edit))
            {
                ShowErrorMessage("RequiredPassword");
                return false;
            }
            if (OperatorConfirmPassword.IsNullOrEmpty() && !(CurrentAction == ChildWindowMode.Edit))
            {
                ShowErrorMessage("RequiredConfirmPassword");
                return false;
            }
            // A mismatch is reported when either field was typed. When editing with both
            // fields empty, validation passes.
            if (CurrentOperator.OperatorPassword != OperatorConfirmPassword && !(CurrentOperator.OperatorPassword.IsNullOrEmpty() && OperatorConfirmPassword.IsNullOrEmpty()))
            {
                ShowErrorMessage("ConfirmPasswordNotMatch");
                return false;
            }

            // Reached only when every check above has passed.
            return true;
        }

    }
}
