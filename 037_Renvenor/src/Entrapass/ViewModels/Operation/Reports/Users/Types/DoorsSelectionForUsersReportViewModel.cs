/*
 * Lets the user pick doors as the report criterion. Init and CanGoToNextStep are taken from a door
 * list component, which GetValue creates from a default factory. NextStep runs a card query over
 * the chosen doors and builds the user-selection step from its result.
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
    public class DoorsSelectionForUsersReportViewModel : ViewModelBase, IComponentTypeSelectionReportViewModel
    {
        public ComponentListDoorsViewModel ComponentListDoorsViewModel { get => GetValue<ComponentListDoorsViewModel>(() => ComponentListDoorsViewModel, () => new ComponentListDoorsViewModel()); private set => SetValue(() => ComponentListDoorsViewModel, value); }

        public IObservable<Unit> Init => ComponentListDoorsViewModel.Init;

        public string ComboboxTitle => "UsersReportTypeDoorView".GetResource("Title", "Text", LanguageContext.Instance.Current);

        public IObservable<bool> CanGoToNextStep => ComponentListDoorsViewModel.CanGoToNextStep;

        public ReportStepViewModel NextStep()
        {
            // Only the ID of each chosen door is passed, together with the inherited
            // RenvenorContext, and the query runs when the step is left.
            var cardByDoorInfo = new LoadCardsByDoorsQuery(RenvenorContext, ComponentListDoorsViewModel.SelectedItems.Select(x => x.ID).ToArray()).Execute();
            // The selection step keys the returned cards by CardId.
            return new UsersSelectionByDoorsReportViewModel(cardByDoorInfo, c => c.CardId);

        }
    }
}
