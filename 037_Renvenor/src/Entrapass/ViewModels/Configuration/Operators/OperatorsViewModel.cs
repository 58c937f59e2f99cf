/*
 * Runs an operators configuration screen. It loads the operator list once into Opter and builds
 * the shown OperatorRows by filtering it on the field picked in SelectedFilter and the text in
 * FilteringCriteria. Selecting a row loads that operator's full record into CurrentOperator and
 * its picture into Thumbnail and OperatorPicture. Add, edit, delete and welcome-email commands
 * pass this view model to dialog commands; on an OK result they reload the list or call the back
 * end, and on any other result they return focus to the list. Security levels and workspaces are
 * loaded once, when the view model is built.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Indeed.Commands;
using Indeed.Services;
using Indeed.Utils;
using Renvenor.Entrapass.Business;
using Renvenor.Entrapass.Business.Commands.Operators;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.Queries.GenericLists;
using Renvenor.Entrapass.Business.Queries.Operators;
using Renvenor.Entrapass.Business.Queries.Pictures;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Contexts;
using Renvenor.Entrapass.Framework.Enums;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Framework.Resources;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Commands;
using Renvenor.Entrapass.ViewModels.Commands.Operators;
using Renvenor.Entrapass.ViewModels.Dialog;
using Renvenor.Entrapass.ViewModels.Enums;

namespace Renvenor.Entrapass.ViewModels.Configuration.Operators
{
    public class OperatorsViewModel : FilterViewModelBase
    {
        /// <summary>
        /// Holds the last non-null filter choice, so a later LoadFilters call restores it instead
        /// of going back to the first entry.
        /// </summary>
        private Tuple<string, string> lastSelectedFilter = null;
        private LoadFilteredOperatorsQuery latestLoadOperatorsQuery = null;
        /// <summary>
        /// Created on first use; it gets a new SearchArgs each time SelectedFilter changes to a
        /// non-null value.
        /// </summary>
        private readonly Lazy<Subject<SearchArgs>> searchObservable = new Lazy<Subject<SearchArgs>>();

        public OperatorsViewModel()
        {
            // The filters are set before the list is asked, so the RefreshList of its answer can
            // read SelectedFilter.
            LoadFilters();
            // Passing true makes the asynchronous answer run RefreshList once Opter is filled;
            // before that, RefreshList returns without touching OperatorRows.
            LoadOperatorsList(true);
            // The subscriptions start here, after the first filter is already selected.
            InitObservableProperties();
            LoadSecurityLevel();
            LoadWorkspace();
        }

        /// <summary>
        /// Unfiltered operators from the last list load. RefreshList only reads it, and
        /// OperatorRows is always built from it.
        /// </summary>
        public List<OperatorItemInfo> Opter
        {
            get { return GetValue(() => Opter); }
            set { SetValue(() => Opter, value); }
        }

        /// <summary>
        /// True from the start of LoadPicture until its query first emits or fails with a
        /// RestResponseException.
        /// </summary>
        public bool GetPictureIsExecuting
        {
            get { return GetValue(() => GetPictureIsExecuting); }
            set { SetValue(() => GetPictureIsExecuting, value); }
        }

        /// <summary>
        /// Defaults to an empty string, so every row with a non-empty value passes the Contains
        /// test until text is typed. Changes refilter the list only after the throttle set up in
        /// InitObservableProperties.
        /// </summary>
        public string FilteringCriteria
        {
            get { return GetValue(() => FilteringCriteria, () => string.Empty); }
            set
            {
                SetValue(() => FilteringCriteria, value);
            }
        }

        /// <summary>
        /// Full record loaded by LoadOperatorItem for the selected row. The welcome-email command
        /// reads its OperatorID and writes WebWelcomeEmail into it.
        /// </summary>
        public OperatorItemInfo CurrentOperator
        {
            get { return GetValue(() => CurrentOperator); }
            set
            {
                SetValue(() => CurrentOperator, value);
            }
        }

        public OperatorItemInfo OperatorItemRow
        {
            get { return GetValue(() => OperatorItemRow); }
            set { SetValue(() => OperatorItemRow, value); }
        }

        /// <summary>
        /// Null until FilterList first runs. SelectPreviousOrDefaultOperatorItem calls ToList on
        /// it, so it expects a list to be there already.
        /// </summary>
        public List<OperatorItemInfo> OperatorRows
        {
            get { return GetValue(() => OperatorRows, () => null); }
            set { SetValue(() => OperatorRows, value); }
        }

        public OperatorItemInfo SelectedOperator
        {
            get { return GetValue(() => SelectedOperator); }
            // HasEmail is recomputed on every assignment: true only for a non-null operator whose
            // Email is neither null nor empty. The record and picture loads happen in the
            // ObserveProperty subscription, not here.
            set
            {
                SetValue(() => SelectedOperator, value);
                HasEmail = SelectedOperator != null && !string.IsNullOrEmpty(SelectedOperator.Email);
            }
        }

        public Boolean IsNormalOperator
        {
            get { return GetValue(() => IsNormalOperator); }
            set { SetValue(() => IsNormalOperator, value); }
        }

        public DataFileInfo OperatorPicture
        {
            get { return GetValue(() => OperatorPicture); }
            private set { SetValue(() => OperatorPicture, value); }
        }

        public BitmapImage Thumbnail
        {
            get { return GetValue(() => Thumbnail); }
            set { SetValue(() => Thumbnail, value); }
        }

        /// <summary>
        /// Its value has no meaning of its own. SetFocusOnOperatorList assigns a new Guid each time
        /// so that a change is raised on every request.
        /// </summary>
        public Guid RefreshTokenFocusList
        {
            get { return GetValue(() => RefreshTokenFocusList); }
            set
            {
                SetValue(() => RefreshTokenFocusList, value);
            }
        }

        /// <summary>
        /// Gets or sets if the TextBox is focused or not.
        /// </summary>
        public bool IsOperatorSearchTextBoxFocused
        {
            get { return GetValue(() => IsOperatorSearchTextBoxFocused); }
            set { SetValue(() => IsOperatorSearchTextBoxFocused, value); }
        }

        public bool UserCanEditDelete
        {
            get { return GetValue(() => UserCanEditDelete); }
            set { SetValue(() => UserCanEditDelete, value); }
        }

        public string OperatorName
        {
            get { return GetValue(() => OperatorName); }
            set { SetValue(() => OperatorName, value); }
        }

        public bool? OperatorDisabled
        {
            get { return GetValue(() => OperatorDisabled); }
            set { SetValue(() => OperatorDisabled, value); }
        }

        public bool? ChangePswNextLogon
        {
            get { return GetValue(() => ChangePswNextLogon); }
            set { SetValue(() => ChangePswNextLogon, value); }
        }

        public bool? DayBeforeResetPsw
        {
            get { return GetValue(() => DayBeforeResetPsw); }
            set { SetValue(() => DayBeforeResetPsw, value); }
        }

        public bool? UseExpirationDate
        {
            get { return GetValue(() => UseExpirationDate); }
            set { SetValue(() => UseExpirationDate, value); }
        }

        public DateTime? ExpirationDate
        {
            get { return GetValue(() => ExpirationDate); }
            set { SetValue(() => ExpirationDate, value); }
        }

        public bool HasEmail
        {
            get { return GetValue(() => HasEmail); }
            set { SetValue(() => HasEmail, value); }
        }


        public List<SecurityLevelInfo> SecurityLevels
        {
            get { return GetValue(() => SecurityLevels); }
            set { SetValue(() => SecurityLevels, value); }
        }

        public List<WorkspaceInfo> Workspaces
        {
            get { return GetValue(() => Workspaces); }
            set { SetValue(() => Workspaces, value); }
        }

        public int? FkOperatorFilter
        {
            get { return GetValue(() => FkOperatorFilter); }
            set { SetValue(() => FkOperatorFilter, value); }
        }

        public int? FkOperatorConfig
        {
            get { return GetValue(() => FkOperatorConfig); }
            set { SetValue(() => FkOperatorConfig, value); }
        }

        /// <summary>
        /// Gets or sets the combobox items source collection of names: string. If updated, the value should not be null.
        /// </summary>
        public IEnumerable<Tuple<string, string>> Filters
        {
            get { return GetValue(() => Filters); }
            set { SetValue(() => Filters, value); }
        }

        /// <summary>
        /// Gets or sets the combobox selected item. If updated, the value should not be null.
        /// </summary>
        public Tuple<string, string> SelectedFilter
        {
            get { return GetValue(() => SelectedFilter); }
            set
            {
                SetValue(() => SelectedFilter, value);
                // A null value is still stored, but lastSelectedFilter keeps the previous choice,
                // so LoadFilters can restore it.
                if (SelectedFilter != null)
                {
                    lastSelectedFilter = value;
                }
                // RefreshList reads SelectedFilter.Item1, but it returns first while Opter is null
                // or empty, as it is during construction.
                RefreshList();
            }
        }
        /// <summary>
        /// Opens the welcome-email dialog. On OK, the dialog's value is converted to an int and
        /// stored on CurrentOperator. The send command then gets the operator id and that number as
        /// strings, and an information dialog appears once the send call emits. Any other result
        /// does nothing.
        /// </summary>
        public ICommand SendWelcomeMessageCommand
        {
            get
            {
                return CommandProvider.GetAsync<WindowResultArgs>("SaveCommand",
                    builder => builder.Execute(() => new SendOperatorWelcomeEmailWindowCommand().Apply(this))
                        .Callback(result =>
                        {
                            var isDone = false;

                            if (result.WindowResult == WindowResult.Ok)
                            {
                                CurrentOperator.WebWelcomeEmail = Convert.ToInt32(result.Value);
                                isDone = true;
                            }

                            if (isDone)
                            {
                                Business.Commands.Operators.SendOperatorWelcomeEmailCommand send = new Business.Commands.Operators.SendOperatorWelcomeEmailCommand(CurrentOperator.OperatorID.ToString(), CurrentOperator.WebWelcomeEmail.ToString());
                                send.Apply(RenvenorContext).
                                    Subscribe(_ =>
                                    {
                                        ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>()
                                            .ShowDialogWindow<DialogWindowViewModel>(WindowType.DialogWindow,
                                                new DialogWindowViewModel(DialogWindowMode.Information, "SentOperatorWelcomeEmailWindow",
                                                    null, null, "")
                                            , Owner, true).SilentSubscribe();
                                    });
                            }

                        }));
            }
        }



        public ICommand AddOperatorCommand
        {
            get
            {
                // The add dialog's result goes to HandleEditionWindowResult, the same handler the
                // edit command uses.
                return CommandProvider.GetAsync<WindowResultArgs>("AddOperatorCommand",
                    builder => builder.Execute(() =>
                    {
                        var applyAsync = new AddOperatorModelCommand();
                        return applyAsync.Apply(this);
                    })
                        .Callback(HandleEditionWindowResult));
            }
        }

        /// <summary>
        /// Takes the first row of OperatorRows, if there is one. The selection, the record load and
        /// the focus request all run inside DispatcherHelper.SafeDispatch.
        /// </summary>
        public void SelectPreviousOrDefaultOperatorItem()
        {
            if (OperatorRows.ToList().Count > 0)
            {
                var newSelectectedOperatorItem = OperatorRows.ToList().FirstOrDefault();
                DispatcherHelper.SafeDispatch(() =>
                {
                    SelectedOperator = newSelectectedOperatorItem;

                    LoadOperatorItem(SelectedOperator.OperatorID.ToString());

                    SetFocusOnOperatorList();
                });
            }
        }

        /// <summary>
        /// The three keys are distinct, so at most one branch runs. An unknown key, or an empty or
        /// null Opter, leaves OperatorRows as it was. Example: with key "EMAIL" and criteria "ops",
        /// the rows become the operators whose Email contains "ops" in any letter case, sorted by
        /// Email.
        /// </summary>
        public void RefreshList()
        {
            if (Opter == null || !Opter.Any()) return;

            if ("NAME".Equals(SelectedFilter.Item1, StringComparison.Ordinal))
            {
                FilterList(o => o.OperatorName);
            }

            if ("LOGINNAME".Equals(SelectedFilter.Item1, StringComparison.Ordinal))
            {
                FilterList(o => o.OperatorLoginName);
            }

            if ("EMAIL".Equals(SelectedFilter.Item1, StringComparison.Ordinal))
            {
                FilterList(o => o.Email);
            }
        }

        /// <summary>
        /// Example: the chosen field holds "Bob", null, "bobby" and "Alice", and the criteria is
        /// "bo". A null value counts as "" and doesn't contain "bo", so it is dropped. "Bob" and
        /// "bobby" pass the case-insensitive test, and "Alice" fails. The second test drops
        /// whitespace-only values, but only when there is criteria text. The third drops values
        /// that IsNullOrEmpty reports, so with empty criteria, operators lacking the chosen field
        /// are hidden. The sort ignores case, giving "Bob", "bobby".
        /// </summary>
        private void FilterList(Func<OperatorItemInfo, string> property)
        {
            OperatorRows = Opter.Where(o => (property(o) ?? string.Empty).Contains(FilteringCriteria, StringComparison.OrdinalIgnoreCase))
                                   .Where(o => FilteringCriteria.IsNullOrEmpty() || !string.IsNullOrWhiteSpace(property(o)))
                                   .Where(o => !property(o).IsNullOrEmpty())
                                   .OrderBy(o => property(o), StringComparer.OrdinalIgnoreCase)
                                   .ToList();
        }

        private void InitObservableProperties()
        {
            // On each selection change, the old thumbnail is cleared first, so it isn't shown
            // while the new operator's picture loads. UserCanEditDelete follows whether anything
            // is selected, and CanEditOrDelete observes it for the delete command.
            this.ObserveProperty(() => SelectedOperator).Subscribe(x =>
            {
                if (SelectedOperator != null)
                {
                    //Clear Picture
                    Thumbnail = null;
                    if (!SelectedOperator.OperatorID.ToString().IsNullOrEmpty())
                    {
                        LoadOperatorItem(SelectedOperator.OperatorID.ToString());
                        IsNormalOperator = SelectedOperator.IsNormalOperator;

                    }

                }

                UserCanEditDelete = SelectedOperator != null;

            });


            // Only publishes to searchObservable. The actual refilter on a filter change happens
            // in the SelectedFilter setter.
            this.ObserveProperty(() => SelectedFilter)
              .Where(x => x != null)
              .Subscribe(x => searchObservable.Value.OnNext(new SearchArgs()));


            // Throttle emits only after one second with no further change, so quickly typing "adm"
            // gives a single refilter with "adm". Rx throttling emits off the UI thread, so
            // RefreshList goes through DispatcherHelper.SafeDispatch.
            this.ObserveProperty(() => FilteringCriteria)
              .Throttle(TimeSpan.FromSeconds(1))
              .Subscribe(x => DispatcherHelper.SafeDispatch(() => RefreshList()));

        }

        /// <summary>
        /// Asks for operator components matching "Technician = 0", with the six listed columns. The
        /// answer replaces Opter as a whole, and a null Items gives an empty list. With refreshList
        /// false, OperatorRows keeps its old rows until the next RefreshList. Errors go through
        /// AttachErrorHandling.
        /// </summary>
        public void LoadOperatorsList(bool refreshList = false)
        {
            new LoadGenericListByOwnerByQuery(RenvenorContext, ComponentType.OPER_BASIC, SubComponentType.None, "0", "Technician = 0", "OperatorID,OperatorName,OperatorLoginName,Email,LDAPUniqueId,Technician", false, true).Execute()
                .AttachErrorHandling(this)
                .OfType<ArrayOfSmartLinkDataRowDTO>()
                .Cast<ArrayOfSmartLinkDataRowDTO>()
                .Do(optersResponse =>
                {
                    this.Opter = optersResponse.Items == null ? new List<OperatorItemInfo>()
                        : optersResponse.Items.Select(opt => new OperatorItemInfo(opt)).ToList();
                    if (refreshList)
                    {
                        RefreshList();
                    }

                })
                .Subscribe();
        }

        public ICommand EditOperatorCommand
        {
            get
            {
                // Checked on every read. Without the CanSave permission, bindings get a null
                // command and no edit dialog can be opened.
                if (!RenvenorContext.Operator.OperatorPagePermissions.CanSave)
                    return null;
                return CommandProvider.GetAsync<WindowResultArgs>("EditOperatorCommand",
                    builder => builder.Execute(() => { var applyAsync = new EditOperatorModelCommand(); return applyAsync.Apply(this); })
                                      .Callback(HandleEditionWindowResult));
            }
        }


        public ICommand DeleteCommand
        {
            get
            {
                // The confirmation dialog comes first, and the command can run only while
                // CanEditOrDelete yields true. On OK, the delete request uses the SelectedOperator
                // id, and its response goes to HandleDeleteOperatorResponseCommand. Any other
                // result returns focus to the list.
                return CommandProvider.GetAsync<WindowResultArgs>("DeleteOperatorCommand",
                    builder => builder.Execute(() =>
                    {
                        var applyAsync = new DeleteOperatorConfirmationCommand();
                        return applyAsync.Apply(this);
                    }).CanExecute(CanEditOrDelete())
                    .Callback(result =>
                    {
                        if (result.WindowResult == WindowResult.Ok)
                        {
                            new DeleteOperatorCommand(SelectedOperator.OperatorID.ToString(), RenvenorContext).Execute()
                                    .AttachErrorHandling(this)
                                    .Subscribe(r =>
                                    {
                                        var applyAsync = new HandleDeleteOperatorResponseCommand(r);
                                        applyAsync.Apply(this);
                                    });
                        }
                        else
                        {
                            SetFocusOnOperatorList();
                        }

                    }));
            }
        }

        /// <summary>
        /// On OK, the whole list is reloaded and refiltered rather than patched with the single
        /// changed operator. Any other result sends focus back to the list.
        /// </summary>
        private void HandleEditionWindowResult(WindowResultArgs resultArgs)
        {
            if (resultArgs.WindowResult == WindowResult.Ok)
            {
                var operatorID = resultArgs.Value as string;

                LoadOperatorsList(true);
            }
            else
            {
                SetFocusOnOperatorList();
            }
        }

        /// <summary>
        /// StartWith(false) keeps the command disabled until the first change notification arrives.
        /// Each later change of either property reads both current values again instead of using
        /// the values that were emitted.
        /// </summary>
        private IObservable<Boolean> CanEditOrDelete()
        {
            return this.ObserveProperties(() => UserCanEditDelete, () => SelectedOperator)
                        .Select((x, y) =>
                        {
                            return UserCanEditDelete && SelectedOperator != null;
                        })
                        .StartWith(false);
        }

        public void SetFocusOnOperatorList()
        {
            // While the search box has focus, focus stays there.
            if (IsOperatorSearchTextBoxFocused)
                return;

            // The half-second wait runs on a thread-pool task, and the new Guid is assigned from
            // that thread, not the UI thread.
            Task t = new Task(() =>
            {
                Thread.Sleep(500);
                RefreshTokenFocusList = Guid.NewGuid();
            });
            t.Start();
        }



        private IObservable<IRestResponse> LoadPicture(string operatorId)
        {
            // The flag is set as soon as the pipeline is built, before anything has subscribed to
            // it.
            GetPictureIsExecuting = true;
            // A RestResponseException becomes an empty sequence, so a failed picture load only
            // clears the flag. Zero-length streams are ignored, so an operator without a picture
            // keeps the cleared thumbnail.
            return new LoadOperatorsPictureQuery(operatorId, RenvenorContext).Execute()
                .Catch<IRestResponse, RestResponseException>(e =>
                {
                    GetPictureIsExecuting = false;
                    return Observable.Empty<IRestResponse>();
                })
                .Do(x => GetPictureIsExecuting = false)
                .OfType<ValueRestResponse<MemoryStream>>()
                .Where(stream => stream.Value.Length > 0)
                .Do(InitPicture);
        }


        private void LoadSecurityLevel()
        {
            // Each level's Id comes from its ID through Convert.ToInt32. A null Items gives an
            // empty list.
            new LoadSecurityLevelsQuery(RenvenorContext).Execute()
               .Cast<ArrayOfLightComponentOfSecurityLevel>()
               .OfType<ArrayOfLightComponentOfSecurityLevel>()
               .Do(levels => this.SecurityLevels = levels.Items == null ? new List<SecurityLevelInfo>() :
                            levels.Items.Select(level => new SecurityLevelInfo(level) { Id = Convert.ToInt32(level.ID), Description = level.Description }).ToList())
               .Subscribe();
        }

        private void LoadWorkspace()
        {
            // Built the same way as the security levels: Id comes from ID through Convert.ToInt32,
            // and a null Items gives an empty list.
            new LoadWorkspacesQuery(RenvenorContext).Execute()
               .Cast<ArrayOfLightComponentOfWorkspace>()
               .OfType<ArrayOfLightComponentOfWorkspace>()
               .Do(spaces => this.Workspaces = spaces.Items == null ? new List<WorkspaceInfo>() :
                            spaces.Items.Select(space => new WorkspaceInfo(space) { Id = Convert.ToInt32(space.ID), Description = space.Description }).ToList())
               .Subscribe();
        }
        /// <summary>
        /// Starts two requests at once, one for the record and one for the picture. Both pipelines
        /// set IsBusy to false when they end, so IsBusy is cleared by whichever finishes first.
        /// </summary>
        public void LoadOperatorItem(string operatorId)
        {
            IsBusy = true;
            new LoadOperatorItemByIdQuery(operatorId, RenvenorContext).Execute()
                    .AttachErrorHandling(this)
                    .OfType<OperatorInfoDTO>()
                    .Cast<OperatorInfoDTO>()
                    .Where(loadedOperator => loadedOperator != null)
                    .Do(
                        loadedOperator =>
                        {
                            this.CurrentOperator = new OperatorItemInfo(loadedOperator);
                        })
                     .Finally(() => IsBusy = false)
                     .Subscribe();

            // Subscribing to this list is what runs the LoadPicture pipeline. The extra Catch
            // turns a RestResponseException into completion, so IsBusy is still cleared.
            var commands = new List<IObservable<object>> { LoadPicture(operatorId) };

            commands

              .Select(command => command.Catch<object, RestResponseException>(e => Observable.Empty<IRestResponse>()))
              .Merge()
              .Subscribe(_ =>
              {
              },
              error => IsBusy = false,
              () => IsBusy = false);
        }

        /// <summary>
        /// The image is built inside DispatcherHelper.SafeDispatch because BitmapImage is a UI
        /// object. The same MemoryStream backs both the thumbnail and OperatorPicture, which is
        /// labeled ".jpg".
        /// </summary>
        private void InitPicture(ValueRestResponse<MemoryStream> response)
        {
            DispatcherHelper.SafeDispatch(() =>
                                          {
                                              BitmapImage image = new BitmapImage();
                                              image.SetSource(response.Value);

                                              Thumbnail = image;

                                              MemoryStream photoStream = response.Value;

                                              OperatorPicture = new DataFileInfo(photoStream, ".jpg");
                                          });
        }

        /// <summary>
        /// Each filter pairs a fixed key, which RefreshList matches, with display text looked up
        /// from resources for the current language.
        /// </summary>
        public void LoadFilters()
        {
            var filters = new List<Tuple<string, string>>
            {
                new Tuple<string, string>("NAME", ResourceExtensions.GetResource("OperatorsView", "OperatorNameComboBoxItem", "Content", LanguageContext.Instance.Current, "Name")),
                new Tuple<string, string>("LOGINNAME", ResourceExtensions.GetResource("OperatorsView", "OperatorLoginComboBoxItem", "Content", LanguageContext.Instance.Current, "Login Name")),
                new Tuple<string, string>("EMAIL", ResourceExtensions.GetResource("OperatorsView", "OperatorEmailComboBoxItem", "Content", LanguageContext.Instance.Current, "E-mail")),
            };
            IsBusy = false;

            Filters = filters;

            // The first call selects NAME. Later calls restore the remembered choice. In both
            // cases the assignment runs RefreshList through the SelectedFilter setter.
            if (lastSelectedFilter == null)
            {
                SelectedFilter = Filters.First();
                lastSelectedFilter = SelectedFilter;
            }
            else
            {
                SelectedFilter = lastSelectedFilter;
            }
        }
    }
}
