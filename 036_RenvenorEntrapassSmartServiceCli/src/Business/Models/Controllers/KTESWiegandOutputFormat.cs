/*
 * Enumerates KTES Wiegand output formats by position, from the 26-bit format at 0 to CUSTOM at 4.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers
{
    public enum KTESWiegandOutputFormat
    {
        KTES_WIEGAND_OUTPUT_FORMAT_26_BITS,
        KTES_WIEGAND_OUTPUT_FORMAT_34_BITS,
        KTES_WIEGAND_OUTPUT_FORMAT_XSF,
        KTES_WIEGAND_OUTPUT_FORMAT_KSF,
        KTES_WIEGAND_OUTPUT_FORMAT_CUSTOM
    }
}
