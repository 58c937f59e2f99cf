namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// An e-mail notification as the screens keep it: the component it is about.
    /// </summary>
    public class EmailNotificationInfo
    {
        public string ComponentID { get; set; }
    }
}
