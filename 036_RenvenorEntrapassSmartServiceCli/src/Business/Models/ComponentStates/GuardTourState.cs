namespace Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates
{
    /// <summary>state of the guardtour node
    /// </summary>
    public enum GuardTourState
    {
        /// <summary>stop
        /// </summary>
        Stop = 0,
        /// <summary>start
        /// </summary>
        Start = 1
    }
}
