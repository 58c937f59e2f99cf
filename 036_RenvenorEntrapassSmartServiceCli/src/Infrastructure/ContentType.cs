/*
 * Lists three payload formats: JSON, XML and raw octet stream.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure
{
    public enum ContentType
    {
        Json,
        Xml,
        OctetStream
    }
}
