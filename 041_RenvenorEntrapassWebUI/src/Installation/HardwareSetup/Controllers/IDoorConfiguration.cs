/*
 * Exposes three settable switches for door contact, Rex contact and exit reader.
 */
namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Controllers
{
    public interface IDoorConfiguration
    {
        bool IsDoorContactEnabled { get; set; }

        bool IsRexContactEnabled { get; set; }

        bool IsExitReaderEnabled { get; set; }
    }
}
