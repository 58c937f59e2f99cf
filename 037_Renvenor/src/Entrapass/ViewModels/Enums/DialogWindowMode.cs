/*
 * Dialog window kinds, valued 0 to 5; the default is Error.
 */
namespace Renvenor.Entrapass.ViewModels.Enums
{
    public enum DialogWindowMode
    {
        Error,
        Information,
        None,
        Warning,
        Validation,
        OperatorWelcomeEmailOptin
    }
}
