namespace Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates
{
    /// <summary>state of the inputShunted
    /// </summary>
    public enum InputShuntedByEnum
    {
        /// <summary>Input
        /// </summary>
        Input = 0,
        /// <summary>InputTempo
        /// </summary>
        InputTempo = 1,
        /// <summary>Manual
        /// </summary>
        Manual = 2,
        /// <summary>ManualTempo
        /// </summary>
        ManualTempo = 3,
        /// <summary>door state
        /// </summary>
        DoorDisarmed = 4,
        /// <summary>EntryDelay
        /// </summary>
        EntryDelay = 5,
        /// <summary>ExitDelay
        /// </summary>
        ExitDelay = 6,
        /// <summary>None
        /// </summary>
        None = 7,
        Operator,
        Reader
    }
}
