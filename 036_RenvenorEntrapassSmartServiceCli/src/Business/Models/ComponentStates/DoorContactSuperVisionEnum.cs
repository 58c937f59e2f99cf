namespace Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates
{
    /// <summary>state of the door contact supervision
    /// </summary>
    public enum DoorContactSuperVisionEnum
    {
        /// <summary>State Empty
        /// </summary>
        Empty = 0,
        /// <summary>State DisableManually
        /// </summary>
        DisableManually = 1,
        /// <summary>State DisableSchedule
        /// </summary>
        DisableSchedule = 2,
        /// <summary>State DisableEvent
        /// </summary>
        DisableEvent = 3
    }
}
