namespace Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates
{
    /// <summary>state of the guard tour running state
    /// </summary>
    public enum GuardTourRunningState
    {
        /// <summary>Pre Alarm
        /// </summary>
        GuardTourPreAlarm = 0,
        /// <summary>Alarm
        /// </summary>
        GuardTourAlarm = 1,
        /// <summary>everything smooth
        /// </summary>
        GuardTourOk = 2

    }
}
