namespace Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates
{
    /// <summary>state of the Communication
    /// </summary>
    public enum CommunicationStateEnum
    {
        /// <summary>Communication is ok
        /// </summary>
        Ok = 0,
        /// <summary>Communication Fail
        /// </summary>
        Failure = 1,
        Bad
    }
}
