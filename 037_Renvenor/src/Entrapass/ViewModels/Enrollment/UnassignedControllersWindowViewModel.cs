/*
 * Backs a child window that lists controllers waiting for enrollment and lets the user act on one
 * of them. The list is refreshed from GetEnrollmentListQuery whenever the enrollment count
 * observable fires, until the window closes. Each command receives the chosen EnrollmentInfo and
 * works from its MacAddress or passes it on: define opens the enrollment wizard, full status
 * requests a status read, and delete drops the row on success. Collection changes go through
 * DispatcherHelper.SafeDispatch, and IsBusy is cleared when an async call errors or completes.
 */
using System;
using System.Collections.ObjectModel;
using System.Reactive;
using System.Reactive.Linq;
using System.Windows.Input;
using Indeed.Services;
using Indeed.Utils;
using Renvenor.Entrapass.Business.Events;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.Queries.Enrollment;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Enums;
using Renvenor.Entrapass.ViewModels.Commands;
using Renvenor.Entrapass.ViewModels.Commands.Enrollment;

namespace Renvenor.Entrapass.ViewModels.Enrollment
{
    public class UnassignedControllersWindowViewModel : ChildWindowViewModelBase
    {
        #region Properties

        /// <summary>
        /// Fixed key that identifies this window for help lookup.
        /// </summary>
        public string HelpKey { get { return "UnassignedControllersWindow"; } }
        public ObservableCollection<EnrollmentInfo> UnassignedControllers
        {
            get { return GetValue(() => UnassignedControllers); }
            set { SetValue(() => UnassignedControllers, value); }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// StartWith(0) makes the subscription fire once at construction, so the list loads before
        /// any enrollment change event arrives.
        /// </summary>
        public UnassignedControllersWindowViewModel()
        {
            // Subscribe (observable) to enrollment equipment changes, until the window closes
            EventWatcherForEnrollment.Instance.ObserveEnrollmentCount
                .StartWith(0)
                .TakeUntil(OnClose)
                .Subscribe(_ => 
                    {
                        // Set before each reload and cleared only by the query's error or
                        // completion callback, so it stays true while a query is running.
                        IsBusy = true;
                        // Every emission runs a fresh query, and its result replaces the whole
                        // collection instead of merging into it, so rows removed by
                        // DeleteControllerCommand are replaced by whatever the query returns.
                        new GetEnrollmentListQuery(RenvenorContext)
                            .Execute().AttachErrorHandling(this)
                                .Subscribe(
                                    list => DispatcherHelper.SafeDispatch(() => UnassignedControllers = 
                                        new ObservableCollection<EnrollmentInfo>(list)),
                                    err => IsBusy = false, 
                                    () => IsBusy = false);
                    }
                );
        }

        #endregion

        #region Commands

        #region DefineControllerCommand 

        public ICommand DefineControllerCommand
        {
            get
            {
                // Opens the wizard as a dialog owned by this window for the controller passed as
                // the command parameter; the dialog's result is subscribed to but ignored.
                return CommandProvider.Get("DefineControllerCommand", builder => builder
                    .Execute<EnrollmentInfo>(controller =>
                        ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>()
                            .ShowDialogWindow(WindowType.EnrollmentWizard, new EnrollmentWizardWindowViewModel(controller), Owner)
                            .Subscribe()));
            }
        }

        #endregion

        #region GetControllerFullStatusCommand 

        public ICommand GetControllerFullStatusCommand
        {
            get
            {
                return CommandProvider.Get("GetControllerFullStatusCommand", builder => builder
                    .Execute<EnrollmentInfo>(controller =>
                    {
                        // The success callback is empty, so this command only toggles the busy
                        // state around the status request.
                        IsBusy = true;
                        new GetEnrollmentFullStatusCommand(controller.MacAddress)
                                .Apply(this)
                                    .Subscribe(_ => 
                                        { }, 
                                        err => IsBusy = false, 
                                        () => IsBusy = false);
                    }));
            }
        }

        #endregion

        #region DeleteControllerCommand 

        public ICommand DeleteControllerCommand
        {
            get
            {
                return CommandProvider.Get("DeleteControllerCommand", builder => builder
                    .Execute<EnrollmentInfo>(controller =>
                        new DeleteEnrollmentCommand(controller.MacAddress)
                            .Apply(this)
                                .Subscribe(result =>
                                {
                                    // A false result leaves the row in place. Remove uses the same
                                    // EnrollmentInfo instance that was passed in, so if a reload
                                    // has replaced the collection in the meantime, nothing matches
                                    // and nothing is removed.
                                    if (result)
                                    {
                                        DispatcherHelper.SafeDispatch(() =>
                                            UnassignedControllers.Remove(controller));
                                    }
                                },
                                err => IsBusy = false,
                                () => IsBusy = false
                    )));
            }
        }

        #endregion

        #endregion
    }
}
