namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// The communication protocol of a controller's readers.
    /// </summary>
    public enum InputReaderCommunicationProtocolType
    {
        Wiegand40,
        Wiegand40_HID
    }
}
