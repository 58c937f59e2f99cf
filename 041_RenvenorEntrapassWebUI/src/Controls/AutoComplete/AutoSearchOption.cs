/*
 * Chooses when an auto-complete search runs: while typing, delayed, or never.
 */
namespace Renvenor.Entrapass.Web.UI.Controls.AutoComplete
{
    public enum AutoSearchOption
    {
        OnTyping,

        Delayed,

        Disabled
    }
}
