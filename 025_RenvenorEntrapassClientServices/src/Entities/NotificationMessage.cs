/*
 * Holds one message text; it has no XML attributes and is not an IRestResponse.
 */
namespace Renvenor.Entrapass.Entities
{
    public class NotificationMessage
    {
        public string Message { get; set; }
    }
}
