namespace Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates
{
    /// <summary>State of the input aka Input State.
    /// </summary>
    public enum InputStateEnum
    {
        /// <summary>Everything is smooth.
        /// </summary>
        Normal = 0,
        /// <summary>Input is Normal but not supervised.
        /// </summary>
        NormalNotSupervised = 1,
        /// <summary>Everything is not ok eg input disconnected.
        /// </summary>
        Alarm = 2,
        /// <summary>Input is alarm but not supervised.
        /// </summary>
        AlarmNotSupervised = 3,
        /// <summary>Input given 
        /// </summary>
        Activated = 4,
        /// <summary>Input is activated but not supervised.
        /// </summary>
        ActivatedNotSupervised = 5,
        Active,
        Open,
        Reset,
        Shorted,
        Shunt,
        ShutDownTamper,
        Tamper,
        Trouble
    }

    /// <summary>State of the input supervision aka Supervision.
    /// </summary>
    public enum InputSupervisionEnum
    {
        /// <summary> Normal.
        /// </summary>
        Normal = 0,
        /// <summary>Continuous.
        /// </summary>
        Continuous = 1,
        /// <summary>No supervision.
        /// </summary>
        None = 2,
        /// <summary>Reverse.
        /// </summary>
        Reverse = 3,
        Noneol,
        /// <summary>No supervision for a while, then back to normal.
        /// </summary>
        Temporary
    }
}
