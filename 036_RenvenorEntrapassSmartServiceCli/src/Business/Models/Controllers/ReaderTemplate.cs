/*
 * Default reader template ids for ioSmart readers (67) and OSDP readers (68).
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;

public enum ReaderTemplate
{
    DefaultioSmartReaderTemplateId = 67,
    DefaultOSDPReaderTemplateId = 68,
}
