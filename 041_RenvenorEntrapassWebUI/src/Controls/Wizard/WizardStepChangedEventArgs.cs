/*
 * Carries the step the wizard moved to; only Previous and Next moves raise StepChanged.
 */
using System;

namespace Renvenor.Entrapass.Web.UI.Controls.Wizard
{
    public class WizardStepChangedEventArgs : EventArgs
    {
        public WizardStepChangedEventArgs(WizardStep currentStep)
        {
            this.CurrentStep = currentStep;
        }

        public WizardStep CurrentStep { get; }
    }
}
