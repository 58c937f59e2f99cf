namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// The communication protocol of a controller's readers; the names are the server's (wire) names.
    /// None is Kantech's own ioSmart reader bus (no OSDP); OSDP_IO_SMART is ioSmart readers over OSDP.
    /// The combo boxes list every member, so each protocol has one member only.
    /// </summary>
    public enum InputReaderCommunicationProtocolType
    {
        None = 0,
        OSDP = 1,
        OSDP_IO_SMART = 2,
        Wiegand40,
        Wiegand40_HID,
        IoProx
    }
}
