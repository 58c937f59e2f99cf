/*
 * View model for a dock view window. It holds the dock view entity being shown, a working copy of
 * its title, and flags for title editing, the toolbar and the tutorial. Both constructors go
 * through Initialize, which copies the entity's name into DockViewName and TemporaryPrimaryName
 * and clears the entity's IsFirstEdit. Title edits stay in TemporaryPrimaryName until
 * ConfirmChangeTitleCommand writes them back. A change to the window list replaces the entity's
 * Windows and pushes the entity into a subject.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using System.Windows.Input;
using Indeed.Commands;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.Extensions;

namespace Renvenor.Entrapass.ViewModels.DockViews
{
    public class DockViewViewModel : ChildWindowViewModelBase, IExternalWindowDataContext
    {
        /// <summary>
        /// When isFirstEditOrNew is true, the toolbar is shown and title editing starts at once.
        /// Clearing IsFirstEdit on the entity means a later open of the same entity through the
        /// parameterless constructor starts outside edit mode.
        /// </summary>
        public void Initialize(DockViewInfo dockViewInfo, bool isFirstEditOrNew)
        {
            CurrentDockView = dockViewInfo;
            DockViewName = CurrentDockView.PrimaryName;
            IsToolBarVisible = isFirstEditOrNew;
            IsEditingTitle = isFirstEditOrNew;
            // The tutorial setting is read once from the operator space. HideTutorial changes only
            // this view model's flag.
            IsTutorialVisible = RenvenorContext.OperatorSpaces.IsTutorialEnabled;
            CurrentDockView.IsFirstEdit = false;
            TemporaryPrimaryName = CurrentDockView.PrimaryName;
        }

        /// <summary>
        /// The subject is created on first use by DockWiewWindowsChangedCommand, which pushes the
        /// updated entity into it after each window list change.
        /// </summary>
        private readonly Lazy<System.Reactive.Subjects.Subject<DockViewInfo>> updater =
            new Lazy<System.Reactive.Subjects.Subject<DockViewInfo>>();

        /// <summary>
        /// Used when the view is reached by navigation: the entity comes from NavigationService
        /// rather than from a parameter.
        /// </summary>
        public DockViewViewModel()
        {
            // The IsFirstEdit flag is read from the entity being opened, before Initialize clears it.
            var dockViewInfo = NavigationService.GetEntity<DockViewInfo>();
            Initialize(dockViewInfo, dockViewInfo.IsFirstEdit);
            CurrentDockView.IsFirstEdit = false;
            FillDockViewToolBarItems();
        }

        private void FillDockViewToolBarItems()
        {
            
        }

        /// <summary>
        /// isNew defaults to false, so a caller passing only the entity opens the view with the
        /// toolbar hidden and the title not in edit mode.
        /// </summary>
        public DockViewViewModel(DockViewInfo dockViewInfo, bool isNew = false)
        {
            Initialize(dockViewInfo, isNew);
            FillDockViewToolBarItems();
        }

        public DockViewInfo CurrentDockView
        {
            // DockViewInfo.Empty is returned until a value is set.
            get { return GetValue<DockViewInfo>(() => CurrentDockView, () => DockViewInfo.Empty); }
            set { SetValue(() => CurrentDockView, value); }
        }

        public bool IsEditingTitle
        {
            get { return GetValue<bool>(() => IsEditingTitle); }
            set { SetValue(() => IsEditingTitle, value); }
        }

        public string TemporaryPrimaryName
        {
            get { return GetValue<string>(() => TemporaryPrimaryName); }
            set { SetValue(() => TemporaryPrimaryName, value); }
        }

        /// <summary>
        /// Not computed in this class. It is read by the confirm command's CanExecute condition.
        /// </summary>
        public bool IsDockViewNameTooLong
        {           
            get { return GetValue<bool>(() => IsDockViewNameTooLong); }
            set { SetValue(() => IsDockViewNameTooLong, value); }
        }
        public string DockViewName
        {
            get { return GetValue<string>(() => DockViewName); }
            set { SetValue(() => DockViewName, value); }
        }

        public bool IsPrimaryNameErrorVisible
        {
            get { return GetValue<bool>(() => IsPrimaryNameErrorVisible); }
            set { SetValue(() => IsPrimaryNameErrorVisible, value); }
        }

        public bool IsTutorialVisible
        {
            get { return GetValue<bool>(() => IsTutorialVisible, () => false); }
            set { SetValue(() => IsTutorialVisible, value); }
        }

        public bool IsToolBarVisible
        {
            get { return GetValue<bool>(() => IsToolBarVisible, () => false); }
            set { SetValue(() => IsToolBarVisible, value); }
        }

        public bool CanActivateToolBar
        {
            get
            {
                // The toolbar is available if the operator has either the operation menu or the
                // configuration menu enabled.
                return RenvenorContext.Operator.IsMenuOperationEnabled || RenvenorContext.Operator.IsMenuConfigurationEnabled;
            }
        }

        public ICommand DockWiewWindowsChangedCommand
        {
            get
            {
                return CommandProvider.Get("DockWiewWindowsChangedCommand",
                    builder => builder.Execute<List<DockViewWindowInfo>>(dockViewWindows =>
                    {
                        // Windows the operator cannot access are kept and appended after the
                        // incoming list. Example: incoming [A, B], entity holds [B, C] and C lacks
                        // access, so the result is [A, B, C]. Distinct drops repeats using the
                        // type's equality.
                        CurrentDockView.Windows = dockViewWindows.Concat(CurrentDockView.Windows.Where(w => !w.HasAccess()))
                            .Distinct().ToList();
                        updater.Value.OnNext(CurrentDockView);
                    }));
            }
        }

        public ICommand EditTitleCommand
        {
            get
            {
                return CommandProvider.Get("EditTitleCommand", () =>
                {
                    IsEditingTitle = true;
                    // The working name is reset from the entity, so text left over from a
                    // cancelled edit does not carry into a new one.
                    TemporaryPrimaryName = CurrentDockView.PrimaryName;
                });
            }
        }

        public ICommand ConfirmChangeTitleCommand
        {
            get
            {
                // Confirm is enabled only when the working name is non-empty and not flagged too
                // long. The condition is re-evaluated only when TemporaryPrimaryName changes, so a
                // change to IsDockViewNameTooLong on its own does not refresh it.
                return CommandProvider.Get("ConfirmChangeTitleCommand", builder =>
                    builder.Execute(
                    () =>
                    {
                        IsEditingTitle = false;
                        CurrentDockView.PrimaryName = TemporaryPrimaryName;
                        DockViewName = TemporaryPrimaryName;
                    }
                    )
                    .CanExecute(
                    this.ObserveProperty(() => TemporaryPrimaryName)
                    .Select(x => !String.IsNullOrEmpty(TemporaryPrimaryName) && !IsDockViewNameTooLong)
                    )
                    );
            }
        }

        public ICommand CancelChangeTitleCommand
        {
            get
            {
                return CommandProvider.Get("CancelChangeTitleCommand", () =>
                {
                    // The typed text is left in TemporaryPrimaryName. The entity's name is
                    // untouched, and EditTitleCommand resets the working name on the next edit.
                    IsEditingTitle = false;

                });
            }
        }

        public ICommand HideTutorial
        {
            get
            {
                return CommandProvider.Get("HideTutorial", () => IsTutorialVisible = false);
            }
        }

        public object Context
        {
            get
            {
                // Exposes the dock view entity as the data context required by
                // IExternalWindowDataContext.
                return CurrentDockView;
            }
        }
    }
}
