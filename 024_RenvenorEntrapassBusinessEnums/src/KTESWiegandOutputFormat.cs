/*
 * Only the 26-bit format is set explicitly, to 0; then come 34 bits as 1, XSF 2, KSF 3 and custom
 * 4.
 */
namespace Renvenor.Entrapass.Business.Enums
{
    public enum KTESWiegandOutputFormat
    {
        KTES_WIEGAND_OUTPUT_FORMAT_26_BITS = 0,
        KTES_WIEGAND_OUTPUT_FORMAT_34_BITS,
        KTES_WIEGAND_OUTPUT_FORMAT_XSF,
        KTES_WIEGAND_OUTPUT_FORMAT_KSF,
        KTES_WIEGAND_OUTPUT_FORMAT_CUSTOM,
    }
}
