/*
 * Wraps the card-type list for the report wizard's component-type selection step. It forwards the
 * list's init and can-proceed signals and its resource-based title, and starts the card-type door
 * lookup from the current selection.
 */
using System;
using System.Reactive;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Framework.Contexts;
using Renvenor.Entrapass.Framework.Resources;

namespace Renvenor.Entrapass.ViewModels.Operation.Reports.Components
{
    public class CardTypeSelectionReportViewModel : ViewModelBase, IComponentTypeSelectionReportViewModel
    {
        public ComponentListCardTypeViewModel ComponentListCardTypeViewModel
        {
            get { return GetValue(() => ComponentListCardTypeViewModel, () => new ComponentListCardTypeViewModel()); }
            private set { SetValue(() => ComponentListCardTypeViewModel, value); }
        }

        public IObservable<Unit> Init { get { return ComponentListCardTypeViewModel.Init; } }

        public string ComboboxTitle
        {
            get { return "ComponentListCardTypeView".GetResource("Title", "Text", LanguageContext.Instance.Current, ""); }
        }

        public IObservable<bool> CanGoToNextStep { get { return ComponentListCardTypeViewModel.CanGoToNextStep; } }

        public ReportStepViewModel NextStep()
        {
            // SelectedItems is a deferred query over Items. It is enumerated once, when the
            // transfert step's constructor builds its ID array, so the selection read is the one
            // at that moment.
            return new CardTypeReportTransfertViewModel(ComponentListCardTypeViewModel.SelectedItems);
        }
    }
}
