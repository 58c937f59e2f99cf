/*
 * PTZ command kinds grouped by purpose: movement with a matching stop for each axis, preset
 * editing, running a preset or sequence, information queries and speed steps. It also defines the
 * contract a preset must meet.
 */
namespace Renvenor.Entrapass.Web.UI.Operation.Video
{
    public enum PtzMoveCommandType
    {
        PanLeft,

        PanRight,

        StopPan,

        TiltUp,

        TiltDown,

        StopTilt,

        DiagonalUpLeft,

        DiagonalUpRight,

        DiagonalDownLeft,

        DiagonalDownRight,

        DiagonalStop,

        ZoomIn,

        ZoomOut,

        StopZoom,

        IrisAuto,

        IrisOpen,

        IrisClose,

        StopIris,

        FocusNear,

        FocusFar,

        StopFocus
    }

    public enum PtzEditPresetCommandType
    {
        CreatePreset,

        RenamePreset,

        ReplacePreset,

        DeletePreset
    }

    public enum PtzRunCommandType
    {
        RunPreset,

        RunSequence
    }

    public enum PtzGetInfoCommandType
    {
        GetFeatureList,

        GetPresetList,

        GetPatternList
    }

    public enum PtzSpeedType
    {
        SlowSpeed,

        MediumSpeed,

        FastSpeed
    }

    /// <summary>
    /// Only Base1Number is read-only, while Number, CopyNumber and Name are settable. ToString
    /// restates object's method, so any class already satisfies it.
    /// </summary>
    public interface IPtzPreset
    {
        int Base1Number { get; }

        int CopyNumber { get; set; }

        string Name { get; set; }

        int Number { get; set; }

        string ToString();
    }
}
