/*
 * Lets the user pick access levels as the report criterion. Init and CanGoToNextStep pass straight
 * through to an access-level list component, which GetValue creates from a default factory.
 * NextStep turns the chosen access levels into a card query and opens the user-selection step on
 * its result.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reactive;
using System.Windows;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Framework.Resources;
using Renvenor.Entrapass.ViewModels.Operation.Reports.Users.Selections;
using Renvenor.Entrapass.ViewModels.Operation.Reports.Components;
using Renvenor.Entrapass.Business.Queries.Cards;
using Renvenor.Entrapass.Framework.Contexts;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Business.Queries.AccessLevels;
using Renvenor.Entrapass.ViewModels.Operation.Reports.Users.Transfert;

namespace Renvenor.Entrapass.ViewModels.Operation.Reports.Users.Types
{
    public class AccessLevelsSelectionForUsersReportViewModel : ViewModelBase, IComponentTypeSelectionReportViewModel
    {
        public ComponentListAccessLevelViewModel ComponentListAccessLevelViewModel { get => GetValue<ComponentListAccessLevelViewModel>(() => ComponentListAccessLevelViewModel, () => new ComponentListAccessLevelViewModel()); private set => SetValue(() => ComponentListAccessLevelViewModel, value); }

        public IObservable<Unit> Init => ComponentListAccessLevelViewModel.Init;

        public string ComboboxTitle => "UsersReportTypeAccessLevelView".GetResource("Title", "Text", LanguageContext.Instance.Current);

        public IObservable<bool> CanGoToNextStep => ComponentListAccessLevelViewModel.CanGoToNextStep;

        public ReportStepViewModel NextStep()
        {
            // Only the Id of each selected access level goes to LoadCardsByAccessLevelsQuery,
            // using the inherited RenvenorContext; Execute runs when the step is left.
            var cardsByAccessLevelInfo = new LoadCardsByAccessLevelsQuery(RenvenorContext, ComponentListAccessLevelViewModel.SelectedItems.Select(x => x.Id).ToArray()).Execute();
            // The key selector c => c.CardId tells the selection step which field identifies a
            // card in the query result.
            return new UsersSelectionByAccessLevelsReportViewModel(cardsByAccessLevelInfo, c => c.CardId);
        }
    }
}
