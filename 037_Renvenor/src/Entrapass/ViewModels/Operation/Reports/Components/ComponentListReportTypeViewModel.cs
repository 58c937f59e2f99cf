/*
 * First step of the component list report, where the user chooses among component type selection
 * view models. Whenever a non-null selection is made, its Init observable is subscribed, and the
 * first entry is selected at construction. The next step and the ability to move on are both
 * delegated to the current selection.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using Renvenor.Entrapass.Framework.Extensions;

namespace Renvenor.Entrapass.ViewModels.Operation.Reports.Components
{
    public class ComponentListReportTypeViewModel : ReportStepViewModel
    {
        private readonly IEnumerable<IComponentTypeSelectionReportViewModel> componentReportTypeViewModels;

        public ComponentListReportTypeViewModel(params IComponentTypeSelectionReportViewModel[] componentTypeSelectionReportViewModels)
        {
            if (componentTypeSelectionReportViewModels == null)
                throw new ArgumentNullException("componentTypeSelectionReportViewModels");

            // ToList copies the array, so the exposed sequence is fixed at construction.
            componentReportTypeViewModels = componentTypeSelectionReportViewModels.ToList();
            
            // The subscription comes before the initial assignment below so that this assignment
            // can be observed and its Init run.
            this.ObserveProperty(() => SelectedComponentReportTypeViewModel)
                .Where(x => x != null)
                .SelectMany(vm => vm.Init)
                .Subscribe();

            // If no view models are passed, the selection stays null and nothing is initialized.
            SelectedComponentReportTypeViewModel = componentReportTypeViewModels.FirstOrDefault();
        }

        public IEnumerable<IComponentTypeSelectionReportViewModel> ComponentReportTypeViewModels
        {
            get { return componentReportTypeViewModels; }
        }
        
        public IComponentTypeSelectionReportViewModel SelectedComponentReportTypeViewModel
        {
            get { return GetValue(() => SelectedComponentReportTypeViewModel); }
            set { SetValue(() => SelectedComponentReportTypeViewModel, value); }
        }

        public override ReportStepViewModel NextStep()
        {
            // Requires a selection; CanGoToNextStep reports false while none is set.
            return SelectedComponentReportTypeViewModel.NextStep();
        }

        public override IObservable<bool> CanGoToNextStep
        {
            get
            {
                // StartWith emits the current selection at once. A null selection yields false;
                // otherwise the selected view model's CanGoToNextStep values are passed on.
                return this.ObserveProperty(() => SelectedComponentReportTypeViewModel)
                    .StartWith(SelectedComponentReportTypeViewModel)
                    .SelectManyIf(x => x != null, 
                        x => x.CanGoToNextStep, 
                        x => Observable.Return(false)
                    );
            }
        }
    }
}
