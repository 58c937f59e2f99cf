/*
 * Describes a pending move: its direction, the step being left and the target step. A StepChanging
 * handler can set the inherited Cancel to stop the move, and the target is null for Finish and
 * Cancel.
 */
using System.ComponentModel;

namespace Renvenor.Entrapass.Web.UI.Controls.Wizard
{
    public class WizardStepChangingEventArgs : CancelEventArgs
    {
        public WizardStepChangingEventArgs(WizardDirection direction, WizardStep currentStep, WizardStep nextStep)
        {
            this.CurrentStep = currentStep;
            this.NextStep = nextStep;
            this.StepDirection = direction;
        }

        public WizardDirection StepDirection { get; }

        public WizardStep CurrentStep { get; }

        public WizardStep NextStep { get; }
    }

}
