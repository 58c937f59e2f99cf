namespace Renvenor.Entrapass.Business.Enums
{
    /// <summary>
    /// The maker of a camera's recorder, as a camera's Vendor text names it: Demo (the default when the
    /// text names none), Vicon (its PTZ presets take no name) and Mips (its timeline slider cannot move).
    /// </summary>
    public enum VideoVendorType
    {
        Demo,
        Vicon,
        Mips
    }
}
