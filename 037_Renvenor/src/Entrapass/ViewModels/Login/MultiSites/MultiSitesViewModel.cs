/*
 * Keeps a user-editable list of server endpoints in sync with permanent storage and with the
 * context's current endpoint. It drives a form of address, port and secure flag that writes
 * through to the endpoint being edited. Loading builds or restores the list, then a
 * CollectionChanged handler mirrors later adds and removes into storage. In-place edits are saved
 * by backing up the whole list. A new endpoint must pass the test command, which sets Approved,
 * before Save replaces Test. At most one of five error flags is true at a time.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.Reactive.Linq;
using System.ServiceModel;
using ImageTools;
using Telerik.Windows.Controls;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Framework.Contexts;
using Renvenor.Entrapass.Framework.Resources;
using Renvenor.Entrapass.Framework.Services;
using Indeed.Commands;
using Indeed.Services;
using Indeed.ViewModels;
using Renvenor.Entrapass.Entities;
using System.Windows;
using Renvenor.Entrapass.Business.Queries.System;


namespace Renvenor.Entrapass.ViewModels.Login.MultiSites
{
    public class MultiSitesViewModel : ViewModelBase
    {
        #region Properties

        /// <summary>
        /// Defaults to an empty collection, but LoadEndpointsList replaces it at construction and
        /// attaches the storage-mirroring CollectionChanged handler to that loaded instance.
        /// </summary>
        public ObservableCollection<EndPointAddressInfo> EndPointAddressInfos
        {
            get { return GetValue(() => EndPointAddressInfos, () => new ObservableCollection<EndPointAddressInfo>()); }
            set { SetValue(() => EndPointAddressInfos, value); }
        }

        public EndPointAddressInfo SelectedEndPointAddressInfo
        {
            get { return GetValue(() => SelectedEndPointAddressInfo); }
            set { SetValue(() => SelectedEndPointAddressInfo, value); }
        }

        /// <summary>
        /// Setting this always clears IsEditingExistingConnection and copies the entry's address,
        /// port and secure flag into the form properties. Those form setters write back only when
        /// the value differs, so the copy itself never marks the entry as being edited. Setting
        /// null leaves the form fields holding their previous values.
        /// </summary>
        public EndPointAddressInfo CurrentEditingEndpointAddressInfo
        { 
            get { return GetValue(() => CurrentEditingEndpointAddressInfo); }
            set 
            { 
                SetValue(() => CurrentEditingEndpointAddressInfo, value);
                IsEditingExistingConnection = false;
                RefreshEndpointFormData();
            }
        }


        /// <summary>
        /// Each of the five error flags clears the other four when it is set to true, so only one
        /// message shows at a time. Setting a flag to false touches only that flag.
        /// </summary>
        public bool ShowEndPointDisplayNameNotValid
        {
            get { return GetValue(() => ShowEndPointDisplayNameNotValid, () => false); }
            set 
            {
                if (value)
                {
                    ShowEndPointNotValid = false;
                    ShowEndPointAlreadyExists = false;
                    SmartServiceCompareVersionError = false;
                    ShowEndPointNotAccessible = false;
                }
                SetValue(() => ShowEndPointDisplayNameNotValid, value); 
            }
        }

        public bool ShowEndPointNotValid
        {
            get { return GetValue(() => ShowEndPointNotValid, () => false); }
            set 
            {
                if (value)
                {
                    ShowEndPointDisplayNameNotValid = false;
                    ShowEndPointAlreadyExists = false;
                    SmartServiceCompareVersionError = false;
                    ShowEndPointNotAccessible = false;
                }
                SetValue(() => ShowEndPointNotValid, value); 
            }
        }
        public bool ShowEndPointAlreadyExists
        {
            get { return GetValue(() => ShowEndPointAlreadyExists, () => false); }
            set 
            {
                if (value)
                {
                    ShowEndPointDisplayNameNotValid = false;
                    ShowEndPointNotValid = false;
                    SmartServiceCompareVersionError = false;
                    ShowEndPointNotAccessible = false;
                }
                SetValue(() => ShowEndPointAlreadyExists, value); 
            }
        }

        public bool ShowEndPointNotAccessible
        {
            get { return GetValue(() => ShowEndPointNotAccessible, () => false); }
            set 
            {
                if (value)
                {
                    ShowEndPointDisplayNameNotValid = false;
                    ShowEndPointNotValid = false;
                    ShowEndPointAlreadyExists = false;
                    SmartServiceCompareVersionError = false;
                }
                SetValue(() => ShowEndPointNotAccessible, value); 
            }
        }

        public bool SmartServiceCompareVersionError
        {
            get { return GetValue(() => SmartServiceCompareVersionError, () => false); }
            set
            {
                if (value)
                {
                    ShowEndPointDisplayNameNotValid = false;
                    ShowEndPointNotValid = false;
                    ShowEndPointAlreadyExists = false;
                    ShowEndPointNotAccessible = false;
                }
                SetValue(() => SmartServiceCompareVersionError, value);
            }
        }

        /// <summary>
        /// Validation is cleared on every change. Opening the panel points
        /// CurrentEditingEndpointAddressInfo at the selected entry itself rather than a copy, so
        /// form edits change the listed entry directly.
        /// </summary>
        public bool IsEditionConnectionPanelVisible
        {
            get { return GetValue(() => IsEditionConnectionPanelVisible); }
            set 
            { 
                ClearValidation(); 
                SetValue(() => IsEditionConnectionPanelVisible, value); 
                if (value)
                {
                    CurrentEditingEndpointAddressInfo = SelectedEndPointAddressInfo;
                }
            }
        }

        /// <summary>
        /// Set by CheckEndpointIsEditing once a form field changes on an entry that is not a new
        /// draft. While it is true, the New button is hidden.
        /// </summary>
        public bool IsEditingExistingConnection
        {
            get { return GetValue(() => IsEditingExistingConnection); }
            set { SetValue(() => IsEditingExistingConnection, value); }
        }

        /// <summary>
        /// Computed rather than stored, so LoadEndpointsList and the CollectionChanged handler
        /// raise its change notification by hand.
        /// </summary>
        public bool HasZeroOrOneEndpoint
        {
            get { return EndPointAddressInfos.Count < 2; }
        }

        /// <summary>
        /// Writes through to the edited entry only when the text differs from its Address. For
        /// example, with Address "a", typing "b" sets Address to "b" and, for a non-new entry,
        /// switches IsEditingExistingConnection on.
        /// </summary>
        public string EndpointAdressText
        {
            get { return GetValue(() => EndpointAdressText); }
            set 
            {
                SetValue(() => EndpointAdressText, value);
                if (CurrentEditingEndpointAddressInfo != null 
                    && CurrentEditingEndpointAddressInfo.Address != value)
                {
                    CurrentEditingEndpointAddressInfo.Address = value;
                    CheckEndpointIsEditing();
                }
            }
        }

        /// <summary>
        /// Same write-through rule as the address text, applied to IsSecure.
        /// </summary>
        public bool EndpointIsSecured
        {
            get { return GetValue(() => EndpointIsSecured); }
            set 
            { 
                SetValue(() => EndpointIsSecured, value);
                if (CurrentEditingEndpointAddressInfo != null
                    && CurrentEditingEndpointAddressInfo.IsSecure != value)
                {
                    CurrentEditingEndpointAddressInfo.IsSecure = value;
                    CheckEndpointIsEditing();
                }
            }
        }

        /// <summary>
        /// Same write-through rule as the address text, applied to Port, which is held as a string.
        /// </summary>
        public string EndpointPort
        {
            get { return GetValue(() => EndpointPort); }
            set 
            {
                SetValue(() => EndpointPort, value);
                if (CurrentEditingEndpointAddressInfo != null 
                    && CurrentEditingEndpointAddressInfo.Port != value)
                {
                    CurrentEditingEndpointAddressInfo.Port = value;
                    CheckEndpointIsEditing();
                }
            }
        }

        /// <summary>
        /// Hidden while an existing entry has unsaved form changes, or while a new draft is being
        /// edited.
        /// </summary>
        public bool IsButtonNewVisible
        {
            get { return (!IsEditingExistingConnection 
                && (CurrentEditingEndpointAddressInfo == null 
                || !CurrentEditingEndpointAddressInfo.IsNew)); }
        }

        /// <summary>
        /// Hidden for the default entry, for unsaved drafts, and whenever only one entry remains,
        /// so the list never becomes empty through this command.
        /// </summary>
        public bool IsButtonDeleteVisible
        {
            get { return (CurrentEditingEndpointAddressInfo != null 
                && EndPointAddressInfos.Count > 1 
                && !CurrentEditingEndpointAddressInfo.IsDefault
                && !CurrentEditingEndpointAddressInfo.IsNew); }
        }

        /// <summary>
        /// Existing entries can always be saved. A new draft can be saved only after
        /// TestNewEndpointCommand has set Approved.
        /// </summary>
        public bool IsButtonSaveVisible
        {
            get { return (CurrentEditingEndpointAddressInfo != null
                && ((CurrentEditingEndpointAddressInfo.IsNew && CurrentEditingEndpointAddressInfo.Approved)
                    || !CurrentEditingEndpointAddressInfo.IsNew)); }
        }

        /// <summary>
        /// The exact complement of Save, so Test shows for an unapproved draft or when nothing is
        /// being edited.
        /// </summary>
        public bool IsButtonTestVisible
        {
            get { return (!IsButtonSaveVisible); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// The button properties are computed, so any change to either observed property re-raises
        /// all four of their notifications.
        /// </summary>
        public MultiSitesViewModel()
        {
            LoadEndpointsList();
            this.ObserveProperties(() => CurrentEditingEndpointAddressInfo,
                                () => IsEditingExistingConnection)
                .Subscribe(_ => RefreshButtonsVisibility());
        }

        /// <summary>
        /// New drafts and a null entry never count as editing an existing connection.
        /// </summary>
        private void CheckEndpointIsEditing()
        {
            if (CurrentEditingEndpointAddressInfo == null 
                || (CurrentEditingEndpointAddressInfo != null && CurrentEditingEndpointAddressInfo.IsNew))
                return;
            IsEditingExistingConnection = true;
        }

        private void RefreshButtonsVisibility()
        {
            NotifyPropertyChanged(() => IsButtonDeleteVisible);
            NotifyPropertyChanged(() => IsButtonNewVisible);
            NotifyPropertyChanged(() => IsButtonSaveVisible);
            NotifyPropertyChanged(() => IsButtonTestVisible);
        }

        private void RefreshEndpointFormData()
        {
            if (CurrentEditingEndpointAddressInfo == null)
                return;

            EndpointAdressText = CurrentEditingEndpointAddressInfo.Address;
            EndpointPort = CurrentEditingEndpointAddressInfo.Port;
            EndpointIsSecured = CurrentEditingEndpointAddressInfo.IsSecure;
        }

        /// <summary>
        /// The list is restored from storage or seeded with one default entry built from the
        /// context's original address. This runs before the CollectionChanged handler is attached,
        /// so its own Remove and Add calls are persisted by explicit full backups.
        /// </summary>
        private void LoadEndpointsList()
        {
            if (this.Services().PermanentStorage.Contains(IsolatedStorageFileName.EndPointAddressInfos.ToString()))
            {
                EndPointAddressInfos = this.Services().PermanentStorage.Restore<ObservableCollection<EndPointAddressInfo>>(IsolatedStorageFileName.EndPointAddressInfos.ToString());
            }
            else
            {
                EndPointAddressInfos = new ObservableCollection<EndPointAddressInfo>
                {
                    new EndPointAddressInfo(RenvenorContext.OriginalEndpointAddress) {IsDefault = true}
                };
                this.Services().PermanentStorage.Backup(IsolatedStorageFileName.EndPointAddressInfos.ToString(), EndPointAddressInfos);
            }

            var defaultEndPointAddressInfo = EndPointAddressInfos.FirstOrDefault(edp => edp.IsDefault);
            // When the stored default no longer matches the context's original address, it is
            // replaced. The replacement is appended at the end of the list rather than put back in
            // its old position.
            if (defaultEndPointAddressInfo != null && defaultEndPointAddressInfo.OriginalString != RenvenorContext.OriginalEndpointAddress)
            { 
                EndPointAddressInfos.Remove(defaultEndPointAddressInfo);
                EndPointAddressInfos.Add(new EndPointAddressInfo(RenvenorContext.OriginalEndpointAddress) { IsDefault = true });
                this.Services().PermanentStorage.Backup(IsolatedStorageFileName.EndPointAddressInfos.ToString(), EndPointAddressInfos);
            }

            // Blank display names are filled in memory. The default entry gets a localized name
            // with "Default connection" as fallback; any other entry gets "< " + ToString() + "
            // >".
            EndPointAddressInfos.Where(edp => string.IsNullOrEmpty(edp.DisplayName))
                .ForEach(edp =>
                {
                    if (edp.IsDefault)
                        edp.DisplayName = ResourceExtensions.GetResource("LoginWindow", "DefaultConnectionNameText", "Text", LanguageContext.Instance.Current, "Default connection");
                    else
                        edp.DisplayName = "< " + edp.ToString() + " >";
                });

            // An empty list leaves nothing selected.
            if (EndPointAddressInfos.Any())
            {
                // With a current endpoint already in the context, the entry with the same
                // OriginalString is selected, or null if none matches. Otherwise the default entry
                // is selected and published back to the context.
                if (RenvenorContext.CurrentEndPointAddressInfo != null) 
                {
                    SelectedEndPointAddressInfo = EndPointAddressInfos.FirstOrDefault(edp => RenvenorContext.CurrentEndPointAddressInfo.OriginalString == edp.OriginalString);
                }
                else
                {
                    SelectedEndPointAddressInfo = EndPointAddressInfos.FirstOrDefault(edp => edp.IsDefault);

                    RenvenorContext.CurrentEndPointAddressInfo = SelectedEndPointAddressInfo;
                }
            }

            NotifyPropertyChanged(() => HasZeroOrOneEndpoint);

            EndPointAddressInfos.CollectionChanged += EndPointAddressInfos_CollectionChanged;
        }

        /// <summary>
        /// Rather than saving the in-memory collection, this re-reads the stored list and applies
        /// only the first added or removed item to it. Other actions such as Replace, Move or Reset
        /// leave storage untouched.
        /// </summary>
        private void EndPointAddressInfos_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        { 
            var endpointList = new ObservableCollection<EndPointAddressInfo>();
            if (this.Services().PermanentStorage.Contains(IsolatedStorageFileName.EndPointAddressInfos.ToString()))
                endpointList = this.Services().PermanentStorage.Restore<ObservableCollection<EndPointAddressInfo>>(IsolatedStorageFileName.EndPointAddressInfos.ToString());
            // A missing or null stored list becomes empty, so the first Add still produces a
            // one-item backup.
            endpointList = endpointList ?? new ObservableCollection<EndPointAddressInfo>();

            switch (e.Action)
            { 
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    endpointList.Add((EndPointAddressInfo)e.NewItems[0]);    
                    this.Services().PermanentStorage.Backup(IsolatedStorageFileName.EndPointAddressInfos.ToString(), endpointList);
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    // Removal matches on OriginalString. For example, removing an entry with
                    // OriginalString X deletes the first stored entry with X; if none matches, the
                    // list is backed up unchanged.
                    endpointList.Remove(endpointList.FirstOrDefault(item => item.OriginalString == ((EndPointAddressInfo)e.OldItems[0]).OriginalString));
                    this.Services().PermanentStorage.Backup(IsolatedStorageFileName.EndPointAddressInfos.ToString(), endpointList);                    
                    break;
            }

            NotifyPropertyChanged(() => HasZeroOrOneEndpoint);
        }

        private void ClearValidation()
        {
            ShowEndPointDisplayNameNotValid = false;
            ShowEndPointNotValid = false;
            ShowEndPointAlreadyExists = false;
            SmartServiceCompareVersionError = false;
            ShowEndPointNotAccessible = false;
        }

        /// <summary>
        /// Error callback of the endpoint test: ends the busy state and reports the endpoint as not
        /// reachable.
        /// </summary>
        private void ShowTestError()
        {
            IsBusy = false;
            ShowEndPointNotAccessible = true;
        }

        /// <summary>
        /// The address format is checked first; only a well-formed address is then compared by
        /// ToString against every listed entry for duplicates. The first failure sets its flag and
        /// returns false.
        /// </summary>
        private bool CheckNewEndpointValid(EndPointAddressInfo endPoint)
        {
            if (!endPoint.IsEndPointAddressValid())
            {
                ShowEndPointNotValid = true;
                return false;
            }
            else if (EndPointAddressInfos.Any(edp => edp.ToString() == endPoint.ToString()))
            {
                ShowEndPointAlreadyExists = true;
                return false;
            }
            return true;
        }
        #endregion

        #region Commands
        /// <summary>
        /// Existing entries take the first branch, and unsaved drafts take the second only if
        /// CheckNewEndpointValid passes. If neither branch applies, nothing is stored and the panel
        /// stays open.
        /// </summary>
        public System.Windows.Input.ICommand SaveNewEndpointCommand
        {
            get
            {
                return CommandProvider.Get("SaveNewEndpointCommand", builder => builder.Execute(() =>
                    {
                        ClearValidation();


                        if (!CurrentEditingEndpointAddressInfo.IsNew
                            && CurrentEditingEndpointAddressInfo.IsEndPointAddressValid())
                        {
                            // An existing entry was changed in place, which raises no
                            // CollectionChanged. So its OriginalString is refreshed and the whole
                            // list is backed up explicitly.
                            CurrentEditingEndpointAddressInfo.RefreshOriginalString();
                            this.Services().PermanentStorage.Backup(IsolatedStorageFileName.EndPointAddressInfos.ToString(), EndPointAddressInfos);
                            IsEditingExistingConnection = false;
                            IsEditionConnectionPanelVisible = false;
                        }
                        else if (CurrentEditingEndpointAddressInfo.IsNew
                            && CheckNewEndpointValid(CurrentEditingEndpointAddressInfo))
                        {
                            CurrentEditingEndpointAddressInfo.RefreshOriginalString();
                            // IsNew is cleared before Add, because the CollectionChanged handler
                            // stores this same object.
                            CurrentEditingEndpointAddressInfo.IsNew = false;
                            EndPointAddressInfos.Add(CurrentEditingEndpointAddressInfo);
                            // Single needs exactly one entry with this ToString. The duplicate
                            // check just run by CheckNewEndpointValid is what makes that hold.
                            SelectedEndPointAddressInfo = EndPointAddressInfos.Single(endpoint => endpoint.ToString() == CurrentEditingEndpointAddressInfo.ToString());
                            IsEditingExistingConnection = false;
                            IsEditionConnectionPanelVisible = false;
                            // Set after the panel is hidden; closing the panel does not touch the
                            // edited entry, and null leaves the form fields as they were.
                            CurrentEditingEndpointAddressInfo = null;


                        }

                    }));
            }
        }

        public System.Windows.Input.ICommand DeleteEndpointCommand
        {
            get
            {
                // The entry to delete arrives as the command parameter and is removed only after
                // the warning dialog returns Yes.
                return CommandProvider.Get("DeleteEndpointCommand", builder => builder.Execute<EndPointAddressInfo>(item =>
                    {
                       ServiceProvider.Instance.Resolve<IRadWindowService<Enums.WindowType>>().ShowDialogWindow(Enums.WindowType.DialogWindow,
                            new Dialog.DialogWindowViewModel(Enums.DialogWindowMode.Warning, "DeleteEndpointWindow", null, null, ""))
                            .Subscribe(result =>
                            {
                                if (result.WindowResult != Framework.Enums.WindowResult.Yes)
                                    return;
                                // The selection moves to the default entry before removal, so it
                                // never points at the deleted item. The removal itself reaches
                                // storage through the CollectionChanged handler.
                                SelectedEndPointAddressInfo = EndPointAddressInfos.First(endpoint => endpoint.IsDefault);
                                EndPointAddressInfos.Remove(item);
                                IsEditionConnectionPanelVisible = false;
                            }
                        );
                    })
                );
            }
        }

        public System.Windows.Input.ICommand CreateEndpointCommand
        {
            get
            {
                return CommandProvider.Get("CreateEndpointCommand", builder => builder.Execute(() =>
                {
                    ClearValidation();
                    // The draft stays out of the list until saved. Assigning it through the
                    // property copies its port "8801" into the form.
                    CurrentEditingEndpointAddressInfo = new EndPointAddressInfo() { IsNew = true, DisplayName = "New Connection", Port = "8801" };
                }));
            }
        }

        public System.Windows.Input.ICommand CancelNewEndpointCommand
        {
            get
            {
                return CommandProvider.Get("CancelNewEndpointCommand", () =>
                {
                    // Drops the draft without touching the list or storage. Because the entry is
                    // null, the form fields keep their last values.
                    CurrentEditingEndpointAddressInfo = null;
                    ClearValidation();
                });
            }
        }

        public System.Windows.Input.ICommand EditConnectionNameCommand
        {
            get
            {
                return CommandProvider.Get("EditConnectionNameCommand", () => 
                    {
                        // Opening the panel copies the selected entry into
                        // CurrentEditingEndpointAddressInfo.
                        IsEditionConnectionPanelVisible = true;
                    });
            }
        }

        public System.Windows.Input.ICommand ValidateConnectionNameEditionCommand
        {
            get
            {
                return CommandProvider.Get("ValidateConnectionNameEditionCommand", () =>
                {
                    // Hiding the panel first also clears validation.
                    IsEditionConnectionPanelVisible = false;
                    if (SelectedEndPointAddressInfo == null)
                        return;
                    // The display name is copied from the edited entry and marked as user-edited.
                    // The list is then backed up whole, because an in-place change raises no
                    // CollectionChanged.
                    SelectedEndPointAddressInfo.DisplayName = CurrentEditingEndpointAddressInfo.DisplayName;
                    SelectedEndPointAddressInfo.DisplayNameEdited = true;
                    NotifyPropertyChanged(() => SelectedEndPointAddressInfo);
                    this.Services().PermanentStorage.Backup(IsolatedStorageFileName.EndPointAddressInfos.ToString(), EndPointAddressInfos);
                });
            }
        }

        public System.Windows.Input.ICommand TestNewEndpointCommand
        {
            get
            {
                return CommandProvider.Get("TestNewEndpointCommand", () =>
                    {
                        //Reset errors flags
                        ClearValidation();

                        // Only a well-formed, non-duplicate address is sent to the server.
                        if (!CheckNewEndpointValid(CurrentEditingEndpointAddressInfo))
                            return;

                        IsBusy = true;

                        // RefreshOriginalString's return value is the address the query is sent
                        // to.
                        new GetIsManagedAccessQuery(RenvenorContext, CurrentEditingEndpointAddressInfo.RefreshOriginalString()).Execute()
                            .Subscribe((result) =>
                            {
                                IsBusy = false;
                                // A missing version on either side cannot be compared, so the
                                // version error is shown instead.
                                if (string.IsNullOrEmpty(RenvenorContext.OriginalSmartServiceVersion) || string.IsNullOrEmpty(result.SmartServiceVersion))
                                {
                                    SmartServiceCompareVersionError = true;
                                }
                                else
                                {
                                    var actualVersion = new Version(RenvenorContext.OriginalSmartServiceVersion);
                                    var newVersion = new Version(result.SmartServiceVersion);

                                    // Parsed as System.Version values. For example, a local
                                    // "2.1.0" against a remote "2.0.5" is greater, so the too-old
                                    // dialog shows and the draft stays unapproved; equal versions
                                    // pass.
                                    if (actualVersion > newVersion)
                                    {
                                        // Each resource lookup blocks with Wait() until its text
                                        // is available.
                                        var _shModel = new global::Renvenor.Entrapass.ViewModels.Dialog.DialogWindowViewModel(Enums.DialogWindowMode.Information, ResourceExtensions.GetResourceAsync("DialogWindow", "SmartServiceTooOldMessage", "Text", LanguageContext.Instance.Current, "").Wait(),
                                                                                                                     ResourceExtensions.GetResourceAsync("DialogWindow", "MultiSiteTitle", "Text", LanguageContext.Instance.Current, "").Wait(), ResourceExtensions.GetResourceAsync("DialogWindow", "OKButton", "Content", LanguageContext.Instance.Current, "").Wait());

                                        this.Services().RadWindowService.ShowDialogWindow(Enums.WindowType.DialogWindow, _shModel).SilentSubscribe();

                                    }
                                    else
                                    {
                                        // Approval makes Save replace Test. The server's
                                        // connection name is preferred, with "< OriginalString >"
                                        // as fallback.
                                        CurrentEditingEndpointAddressInfo.Approved = true;
                                        if (!string.IsNullOrEmpty(result.ConnectionName))
                                            CurrentEditingEndpointAddressInfo.DisplayName = result.ConnectionName;
                                        else
                                            CurrentEditingEndpointAddressInfo.DisplayName = "< " + CurrentEditingEndpointAddressInfo.OriginalString + " >";

                                        // Approved is not an observed property, so the button
                                        // notifications are raised here by hand.
                                        RefreshButtonsVisibility();
                                    }
                                }
                            },
                            (err) => ShowTestError()
                            );
                    });
            }
        }

        #endregion

        /// <summary>
        /// Detaches the storage handler from the collection it was attached to before base
        /// disposal.
        /// </summary>
        protected override void Dispose(bool hardDispose)
        {
            if (EndPointAddressInfos != null)
                EndPointAddressInfos.CollectionChanged -= EndPointAddressInfos_CollectionChanged;

            base.Dispose(hardDispose);
        }
    }
}
