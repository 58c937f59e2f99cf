/*
 * Gives wizard navigation commands and whether wizard steps are shown numbered.
 */
namespace Renvenor.Entrapass.Web.UI.Controls.Wizard
{
    public enum WizardDirection
    {
        Previous,

        Next,

        Finish,

        Cancel,

        LastStep,
    }
 
    public enum WizardNumberStyle
    {
        None,

        Number
    }
}
