using System.Windows.Forms;

namespace Renvenor.Entrapass.Ldap.SystemTray.Controls
{
    /// <summary>
    /// Immutable balloon-tip description; Duration is in milliseconds, as filled from
    /// ToolTipTimeoutInMilliseconds.
    /// </summary>
    public class NotificationToolTip
    {
        public int Duration { get; private set; }
        public string Title { get; private set; }
        public string Content { get; private set; }
        public ToolTipIcon Type { get; private set; }

        public NotificationToolTip(int duration, string title, string content, ToolTipIcon type)
        {
            Duration = duration;
            Title = title;
            Content = content;
            Type = type;
        }
    }
}
