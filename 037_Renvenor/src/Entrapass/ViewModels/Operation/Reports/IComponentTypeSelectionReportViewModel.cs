using System;

namespace Renvenor.Entrapass.ViewModels.Operation.Reports
{
    /// <summary>
    /// The component type selection Interface for the report wizard
    /// </summary>
    public interface IComponentTypeSelectionReportViewModel
    {
        /// <summary>
        /// Gets the Init Observable.
        /// </summary>
        IObservable<System.Reactive.Unit> Init { get; }

        /// <summary>
        /// Gets the combobox title. 
        /// </summary>
        string ComboboxTitle { get; }

        /// <summary>
        /// Gets the Observable indicating that the user can tell the wizard that he completed the current view.
        /// </summary>
        IObservable<bool> CanGoToNextStep { get; }

        /// <summary>
        /// Tells the View model to continue the secuence the report wizard
        /// </summary>
        ReportStepViewModel NextStep();
    }
}
