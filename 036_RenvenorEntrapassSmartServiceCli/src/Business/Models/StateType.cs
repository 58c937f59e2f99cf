/*
 * Lists the component states with the fixed numbers 0 to 3; the default value is Active.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    public enum StateType
    {
        Active = 0,
        Enabled = 1,
        FUNCTIONAL = 2,
        NOT_PROGRAMMED = 3
    }
}
