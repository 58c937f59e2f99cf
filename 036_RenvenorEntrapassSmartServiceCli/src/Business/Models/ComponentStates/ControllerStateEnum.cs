namespace Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates
{
    /// <summary>state of the controller flag
    /// </summary>
    public enum ControllerStateEnum
    {
        /// <summary>state no
        /// </summary>
        No = 0,
        /// <summary>state yes
        /// </summary>
        Yes = 1,
        /// <summary>state disable
        /// </summary>
        Disable = 2,
        Batlow,
        OK = No
    }
}
