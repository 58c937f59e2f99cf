/*
 * Decodes the upper-case state codes carried as strings in the property dictionaries into nullable
 * enum values, with one static method per enum. Each method is an exact, case-sensitive switch:
 * only the listed codes map, and any other text falls to default and yields null, including null,
 * an empty string or a lowercase spelling. The state item models call these methods from their
 * properties, so a null result means the code was absent or not recognised. Three of the methods
 * are declared as string extensions and can also be called on the value directly.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates
{
    /// <summary>
    /// The Entrapass Smart Service Version of the different enumerations in ComponentStateEnum.cs
    /// </summary>
    public static class ComponentStateEnum
    {
        /// <summary>
        /// Convert a string to the equivalent LoopStateEnum.
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static LoopStateEnum? ToLoopStateEnum(string s)
        {
            // Maps OK, TROUBLE and FAILURE. For example, "TROUBLE" yields LoopStateEnum.Trouble,
            // while "Trouble" yields null because matching is case-sensitive. Both the connection
            // model's LOOPSTATE and the gateway model's NCCSTATE go through here.
            switch (s)
            {
                case "OK":
                    return LoopStateEnum.Ok;
                case "TROUBLE":
                    return LoopStateEnum.Trouble;
                case "FAILURE":
                    return LoopStateEnum.Failure;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Convert a string to the equivalent CommunicationStateEnum.
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static CommunicationStateEnum? ToCommunicationStateEnum(string s)
        {
            // Only OK and FAILURE are recognised. A TROUBLE code, which is valid for loop states,
            // returns null here, so the same text decodes differently depending on which converter
            // reads it.
            switch (s)
            {
                case "OK":
                    return CommunicationStateEnum.Ok;
                case "FAILURE":
                    return CommunicationStateEnum.Failure;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Convert a string to the equivalent AreaStateEnum.
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static AreaStateEnum? ToAreaStateEnum(string s)
        {
            // CLOSE and OPEN are also codes for OpenStateEnum. The converter that is called
            // decides the enum, not the text, so "OPEN" here becomes AreaStateEnum.Open. FULL is
            // accepted only by this method.
            switch (s)
            {
                case "CLOSE":
                    return AreaStateEnum.Close;
                case "OPEN":
                    return AreaStateEnum.Open;
                case "FULL":
                    return AreaStateEnum.Full;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Convert a string to the equivalent RelayStateEnum.
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static RelayStateEnum? ToRelayStateEnum(this string s)
        {
            // Declared with this, so it can be called as ComponentStateEnum.ToRelayStateEnum(s) or
            // as s.ToRelayStateEnum(). Every code except DEACTIVATE starts with ACTIVATE, and each
            // must match in full. For example, ACTIVATEALARMSYSTEM matches only itself and does
            // not capture its longer variants such as ACTIVATEALARMSYSTEMBELL.
            switch (s)
            {
                case "DEACTIVATE":
                    return RelayStateEnum.Deactivate;

                case "ACTIVATEOPERATOR":
                    return RelayStateEnum.ActivateOperator;

                case "ACTIVATESCHEDULE":
                    return RelayStateEnum.ActivateSchedule;

                case "ACTIVATEINPUT":
                    return RelayStateEnum.ActivateInput;

                case "ACTIVATEAREA":
                    return RelayStateEnum.ActivateArea;

                case "ACTIVATEEVENT":
                    return RelayStateEnum.ActivateEvent;

                case "ACTIVATEALARMSYSTEM":
                    return RelayStateEnum.ActivateAlarmSystem;

                case "ACTIVATEALARMSYSTEMSTATUS":
                    return RelayStateEnum.ActivateAlarmSystemStatus;

                case "ACTIVATEALARMSYSTEMPOSTPONE":
                    return RelayStateEnum.ActivateAlarmSystemPostpone;

                case "ACTIVATEALARMSYSTEMENTRYDELAY":
                    return RelayStateEnum.ActivateAlarmSystemEntryDelay;

                case "ACTIVATEALARMSYSTEMEXITDELAY":
                    return RelayStateEnum.ActivateAlarmSystemExitDelay;

                case "ACTIVATEALARMSYSTEMARMINGDELAY":
                    return RelayStateEnum.ActivateAlarmSystemArmingDelay;

                case "ACTIVATEALARMSYSTEMPREVENTARMING":
                    return RelayStateEnum.ActivateAlarmSystemPreventArming;

                case "ACTIVATEALARMSYSTEMALARM1":
                    return RelayStateEnum.ActivateAlarmSystemAlarm1;

                case "ACTIVATEALARMSYSTEMALARM2":
                    return RelayStateEnum.ActivateAlarmSystemAlarm2;

                case "ACTIVATEALARMSYSTEMBELL":
                    return RelayStateEnum.ActivateAlarmSystemBell;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Convert a string to the equivalent InputStateEnum.
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static InputStateEnum? ToInputStateEnum(string s)
        {
            // Input codes come in pairs, with and without a NOTSUPERVISED suffix. The code
            // ACTIVATE maps to the member Activated, so a new case must use the exact code text,
            // not the member name.
            switch (s)
            {
                case "NORMAL":
                    return InputStateEnum.Normal;

                case "NORMALNOTSUPERVISED":
                    return InputStateEnum.NormalNotSupervised;

                case "ALARM":
                    return InputStateEnum.Alarm;

                case "ALARMNOTSUPERVISED":
                    return InputStateEnum.AlarmNotSupervised;

                case "ACTIVATE":
                    return InputStateEnum.Activated;

                case "ACTIVATENOTSUPERVISED":
                    return InputStateEnum.ActivatedNotSupervised;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Convert a string to the equivalent InputSupervisionEnum.
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static InputSupervisionEnum? ToInputSupervisionEnum(string s)
        {
            // NONE maps to a real supervision value here. It is distinct from the null returned
            // for an unknown code.
            switch (s)
            {
                case "NORMAL":
                    return InputSupervisionEnum.Normal;

                case "CONTINUOUS":
                    return InputSupervisionEnum.Continuous;

                case "NONE":
                    return InputSupervisionEnum.None;

                case "TEMPORARY":
                    return InputSupervisionEnum.Temporary;

                case "REVERSE":
                    return InputSupervisionEnum.Reverse;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Convert a string to the equivalent InputShuntedByEnum.
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static InputShuntedByEnum? ToInputShuntedByEnum(string s)
        {
            // NONE maps to InputShuntedByEnum.None, which is not the same as null. A null result
            // means the code was missing or not listed, not that the input is unshunted.
            switch (s)
            {
                case "INPUT":
                    return InputShuntedByEnum.Input;

                case "INPUTTEMPO":
                    return InputShuntedByEnum.InputTempo;

                case "MANUAL":
                    return InputShuntedByEnum.Manual;

                case "MANUALTEMPO":
                    return InputShuntedByEnum.ManualTempo;

                case "DOORDISARMED":
                    return InputShuntedByEnum.DoorDisarmed;

                case "ENTRYDELAY":
                    return InputShuntedByEnum.EntryDelay;

                case "EXITDELAY":
                    return InputShuntedByEnum.ExitDelay;

                case "NONE":
                    return InputShuntedByEnum.None;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Convert a string to the equivalent PanelCommStateEnum.
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static PanelCommStateEnum? ToPanelCommStateEnum(this string s)
        {
            // Also an extension method. Codes are matched exactly as spelled, including UNKNOW; a
            // spelling such as UNKNOWN would not match and returns null. FAILED here differs from
            // the FAILURE code used by the loop and communication converters.
            switch (s)
            {
                case "UNDEFINED":
                    return PanelCommStateEnum.Undefined;

                case "UNKNOW":
                    return PanelCommStateEnum.Unknow;

                case "OK":
                    return PanelCommStateEnum.Ok;

                case "FAILED":
                    return PanelCommStateEnum.Failed;

                case "NOTOPEN":
                    return PanelCommStateEnum.NotOpen;

                case "EMBEDDEDFAILED":
                    return PanelCommStateEnum.EmbeddedFailed;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Convert a string to the equivalent PanelCommDllStateEnum.
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static PanelCommDllStateEnum? ToPanelCommDllStateEnum(this string s)
        {
            // Extension method covering twelve codes. The EMBEDDED codes map to their own members,
            // so EMBEDDEDNONE gives EmbeddedNone, not None.
            switch (s)
            {
                case "NONE":
                    return PanelCommDllStateEnum.None;

                case "INVALID":
                    return PanelCommDllStateEnum.Invalid;

                case "MISSING":
                    return PanelCommDllStateEnum.Missing;

                case "AUTHENTIFICATION":
                    return PanelCommDllStateEnum.Authentification;

                case "CLOSING":
                    return PanelCommDllStateEnum.Closing;

                case "CONNECTED":
                    return PanelCommDllStateEnum.Connected;

                case "EMBEDDEDNONE":
                    return PanelCommDllStateEnum.EmbeddedNone;

                case "EMBEDDEDINVALID":
                    return PanelCommDllStateEnum.EmbeddedInvalid;

                case "EMBEDDEDMISSING":
                    return PanelCommDllStateEnum.EmbeddedMissing;

                case "EMBEDDEDDOWNLOAD":
                    return PanelCommDllStateEnum.EmbeddedDownload;

                case "EMBEDDEDCLOSING":
                    return PanelCommDllStateEnum.EmbeddedClosing;

                case "COMPONENTUPLOAD":
                    return PanelCommDllStateEnum.ComponentUpload;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Convert a string to the equivalent OpenStateEnum.
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static OpenStateEnum? ToOpenStateEnum(string s)
        {
            // Six door-open codes. STILLOPEN and PREALARMOPENTOOLONG must arrive whole, because
            // the switch does no prefix or substring matching; for example, "OPEN" never matches
            // STILLOPEN.
            switch (s)
            {
                case "CLOSE":
                    return OpenStateEnum.Close;
                case "FORCED":
                    return OpenStateEnum.Forced;
                case "OPENTOOLONG":
                    return OpenStateEnum.OpenTooLong;
                case "PREALARMOPENTOOLONG":
                    return OpenStateEnum.PreAlarmOpenTooLong;
                case "STILLOPEN":
                    return OpenStateEnum.StillOpen;
                case "OPEN":
                    return OpenStateEnum.Open;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Convert a string to the equivalent LockStateEnum.
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static LockStateEnum? ToLockStateEnum(string s)
        {
            // Accepts both the numeric codes "0" and "1", which map to No and Yes, and word codes
            // that name how the door was locked or unlocked. A number written any other way, such
            // as "00" or " 1", is not matched and yields null.
            switch (s)
            {
                case "0":
                    return LockStateEnum.No;

                case "1":
                    return LockStateEnum.Yes;

                case "LOCK":
                    return LockStateEnum.Lock;

                case "LOCKFIRSTMANIN":
                    return LockStateEnum.LockFirstManIn;

                case "UNLOCKOPERATOR":
                    return LockStateEnum.UnlockOperator;

                case "UNLOCKSCHEDULE":
                    return LockStateEnum.UnlockSchedule;

                case "UNLOCKINPUT":
                    return LockStateEnum.UnlockInput;

                case "ONETIMEACCESS":
                    return LockStateEnum.OneTimeAccess;

                case "UNLOCKONACCESS":
                    return LockStateEnum.UnlockOnAccess;

                case "UNLOCKDOUBLESWIPE":
                    return LockStateEnum.UnlockDoubleSwipe;

                case "UNLOCKTRIPLESWIPE":
                    return LockStateEnum.UnlockTripleSwipe;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Convert a string to the equivalent DoorContactSuperVisionEnum.
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static DoorContactSuperVisionEnum? ToDoorContactSuperVisionEnum(string s)
        {
            // EMPTY maps to an explicit Empty member rather than to null, so only unlisted codes
            // give null.
            switch (s)
            {
                case "EMPTY":
                    return DoorContactSuperVisionEnum.Empty;

                case "DISABLEMANUALLY":
                    return DoorContactSuperVisionEnum.DisableManually;

                case "DISABLESCHEDULE":
                    return DoorContactSuperVisionEnum.DisableSchedule;

                case "DISABLEEVENT":
                    return DoorContactSuperVisionEnum.DisableEvent;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Convert a string to the equivalent GuardTourState.
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static GuardTourState? ToGuardTourState(string s)
        {
            // Recognises only STOP and START; anything else is null.
            switch (s)
            {
                case "STOP":
                    return GuardTourState.Stop;

                case "START":
                    return GuardTourState.Start;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Convert a string to the equivalent GuardTourRunningState.
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static GuardTourRunningState? ToGuardTourRunningState(string s)
        {
            // Decodes the running condition of a guard tour, which the guard tour model reads from
            // a separate key from its STOP/START state.
            switch (s)
            {
                case "GUARDTOURPREALARM":
                    return GuardTourRunningState.GuardTourPreAlarm;

                case "GUARDTOURALARM":
                    return GuardTourRunningState.GuardTourAlarm;

                case "GUARDTOUROK":
                    return GuardTourRunningState.GuardTourOk;

                default:
                    return null;
            }
        }
    }
}
