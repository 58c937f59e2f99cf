/*
 * Adapts the access-level list to the report wizard's component-type selection contract. The init
 * signal, the can-proceed signal and the combobox title all come from the inner list view model or
 * its resource. NextStep turns the current selection into the door-lookup step.
 */
using System;
using System.Linq;
using System.Reactive;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Framework.Contexts;
using Renvenor.Entrapass.Framework.Resources;

namespace Renvenor.Entrapass.ViewModels.Operation.Reports.Components
{
    public class AccessLevelsSelectionReportViewModel : ViewModelBase, IComponentTypeSelectionReportViewModel
    {
        public ComponentListAccessLevelViewModel ComponentListAccessLevelViewModel
        {
            // Created on first read through the GetValue factory, so the forwarding properties
            // below always have an instance.
            get { return GetValue(() => ComponentListAccessLevelViewModel, () => new ComponentListAccessLevelViewModel()); }
            private set { SetValue(() => ComponentListAccessLevelViewModel, value); }
        }

        public IObservable<Unit> Init { get { return ComponentListAccessLevelViewModel.Init; } }

        public string ComboboxTitle
        {
            get { return "ComponentListAccessLevelView".GetResource("Title", "Text", LanguageContext.Instance.Current, ""); }
        }

        public IObservable<bool> CanGoToNextStep { get { return ComponentListAccessLevelViewModel.CanGoToNextStep; } }
        public ReportStepViewModel NextStep()
        {
            // ToList materializes the selection as it stands at the moment NextStep is called.
            var accessLevels = ComponentListAccessLevelViewModel.SelectedItems.ToList();
            return new AccessLevelReportTransfertViewModel(accessLevels);
        }
    }
}
