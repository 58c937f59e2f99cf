/*
 * Lets the user pick card types as the report criterion. Readiness and the enabled state of the
 * next step come from a card-type list component, which GetValue creates from a default factory.
 * NextStep gives the selected card-type IDs to a card query and hands its result to the
 * user-selection step.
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
    public class CardTypeSelectionForUsersReportViewModel : ViewModelBase, IComponentTypeSelectionReportViewModel
    {
        public ComponentListCardTypeViewModel ComponentListCardTypeViewModel { get => GetValue<ComponentListCardTypeViewModel>(() => ComponentListCardTypeViewModel, () => new ComponentListCardTypeViewModel()); private set => SetValue(() => ComponentListCardTypeViewModel, value); }

        public IObservable<Unit> Init => ComponentListCardTypeViewModel.Init;

        public string ComboboxTitle => "UsersReportTypeCardTypeView".GetResource("Title", "Text", LanguageContext.Instance.Current);

        public IObservable<bool> CanGoToNextStep => ComponentListCardTypeViewModel.CanGoToNextStep;

        public ReportStepViewModel NextStep()
        {
            // The card-type model exposes ID rather than Id, and only those IDs reach the query,
            // together with the inherited RenvenorContext.
            var cardsByCardTypeInfo = new LoadCardsByCardTypesQuery(RenvenorContext, ComponentListCardTypeViewModel.SelectedItems.Select(x => x.ID).ToArray()).Execute();
            // Cards in the query result are matched by CardId in the next step.
            return new UsersSelectionByCardTypeReportViewModel(cardsByCardTypeInfo, c => c.CardId);
        }
    }
}
