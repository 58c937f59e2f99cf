/*
 * Edits one operator in a child window. The constructor stores the row and resets its id to 0 in
 * add mode. It then starts independent requests: the security levels and workspaces for the
 * pickers and, for an existing operator, the full operator, which replaces CurrentOperator when it
 * arrives. Save sends CurrentOperator's DTO with one update call for both modes and hands a
 * non-error response to the add or edit response command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Windows.Input;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.Queries.Operators;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Commands;
using Renvenor.Entrapass.ViewModels.Commands.Operators;
using Renvenor.Entrapass.ViewModels.Commands.StandardErrorNotifier;
using Renvenor.Entrapass.ViewModels.Enums;

namespace Renvenor.Entrapass.ViewModels.Configuration.Operators
{
    /// <summary>
    /// The operator window (add, edit): the operator's names, login, password, e-mail, security
    /// level and workspace (from the server's lists). Save sends the operator and closes with OK
    /// once it is stored (its picture too, when one was given).
    /// </summary>
    public class OperatorWindowViewModel : ChildWindowViewModelBase
    {
        public OperatorWindowViewModel(OperatorItemInfo currentOperator, ChildWindowMode windowMode)
        {
            CurrentOperator = currentOperator;
            WindowMode = windowMode;
            if (windowMode == ChildWindowMode.Add)
            {
                // A new operator is sent as operator 0 (OperatorInfos/0).
                currentOperator.OperatorID = 0;
            }

            LoadSecurityLevels();
            LoadWorkspaces();
            // In add mode the id is 0 at this point, so no load starts. An id of 0 or less is
            // never requested, and the window then works on the row as given.
            if (currentOperator.OperatorID > 0)
            {
                // The numeric id is sent as its decimal text; for example, 42 becomes "42".
                LoadOperator(currentOperator.OperatorID.ToString());
            }
        }

        public OperatorItemInfo CurrentOperator
        {
            get { return GetValue(() => CurrentOperator); }
            private set { SetValue(() => CurrentOperator, value); }
        }

        public ChildWindowMode WindowMode
        {
            get { return GetValue(() => WindowMode); }
            private set { SetValue(() => WindowMode, value); }
        }

        public string HelpKey
        {
            get { return GetValue(() => HelpKey); }
            set { SetValue(() => HelpKey, value); }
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

        /// <summary>
        /// Whether OperatorPicture was given in this window (it is sent once the operator is).
        /// </summary>
        public bool OperatorPictureHasBeenChanged { get; private set; }

        public DataFileInfo OperatorPicture
        {
            get { return GetValue(() => OperatorPicture); }
            private set { SetValue(() => OperatorPicture, value); }
        }

        public ICommand SaveCommand
        {
            get { return CommandProvider.Get("SaveCommand", builder => builder.Execute(Save).CanExecute(CanExecuteIfIsNotBusy)); }
        }

        public void Save()
        {
            IsBusy = true;
            // Add and edit both go through UpdateOperator. The mode only chooses which response
            // command runs afterwards.
            this.Services().OperatorService.UpdateOperator(RenvenorContext.Operator.SdKey, CurrentOperator.DTO)
                .Subscribe(response =>
                {
                    BaseStandardErrorNotifier.HandleRestResponse(this, RenvenorContext, true, "SaveOperator")(response);
                    // On an error response nothing more happens here, because the notifier above
                    // has already reported it.
                    if (response is IErrorRestResponse)
                    {
                        return;
                    }

                    // IsBusy is cleared before the response command runs, so SaveCommand is
                    // enabled again by the time the command acts.
                    IsBusy = false;
                    if (WindowMode == ChildWindowMode.Add)
                    {
                        new HandleAddOperatorResponseCommand(response).Apply(this);
                    }
                    else
                    {
                        new HandleEditOperatorResponseCommand(response).Apply(this);
                    }
                });
        }

        private void LoadSecurityLevels()
        {
            // The false flag and OfType pass on only a level array. On any other response
            // SecurityLevels keeps its previous value. A null Items gives an empty list rather
            // than null.
            new LoadSecurityLevelsQuery(RenvenorContext).Execute()
                .AttachErrorHandling(this, false)
                .OfType<ArrayOfLightComponentOfSecurityLevel>()
                .Subscribe(levels => SecurityLevels = levels.Items == null ? new List<SecurityLevelInfo>() : levels.Items.Select(l => new SecurityLevelInfo(l)).ToList());
        }

        private void LoadWorkspaces()
        {
            // Works like LoadSecurityLevels: only a workspace array is kept, and a null Items
            // gives an empty list.
            new LoadWorkspacesQuery(RenvenorContext).Execute()
                .AttachErrorHandling(this, false)
                .OfType<ArrayOfLightComponentOfWorkspace>()
                .Subscribe(spaces => Workspaces = spaces.Items == null ? new List<WorkspaceInfo>() : spaces.Items.Select(s => new WorkspaceInfo(s)).ToList());
        }

        /// <summary>
        /// The list row holds only the listed fields: the operator is loaded whole to be edited.
        /// </summary>
        private void LoadOperator(string operatorId)
        {
            // Only an OperatorInfoDTO response replaces CurrentOperator. Otherwise the window
            // keeps the row it was opened with.
            new LoadOperatorItemByIdQuery(operatorId, RenvenorContext).Execute()
                .AttachErrorHandling(this, false)
                .OfType<OperatorInfoDTO>()
                .Subscribe(loaded => CurrentOperator = new OperatorItemInfo(loaded));
        }
    }
}
