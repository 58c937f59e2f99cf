namespace Renvenor.Entrapass.Ldap.Communication
{
    /// <summary>
    /// Payload the host pushes to subscribed clients: title, message and notification type.
    /// </summary>
    public class Notification
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public NotificationType NotificationType { get; set; }
    }
}
