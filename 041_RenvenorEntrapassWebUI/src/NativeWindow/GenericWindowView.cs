/*
 * Hosts a widget supplied by the caller as the content of a window view, setting its icon and
 * title, and GetContentWidget returns that same widget on every call without building or copying
 * anything.
 */
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.NativeWindow
{
    public class GenericWindowView : WindowViewBase
    {
        private readonly NWidget content;

        #region Constructors
        public GenericWindowView(object icon, string title, NWidget content) : base(title)
        {
            this.Icon = icon;
            this.content = content;
            this.Title = title;
        }
        #endregion Constructors

        public override void SendAnalytics()
        {
        }

        #region Private

        protected override NWidget GetContentWidget()
        {
            return content;
        }
        #endregion Private
    }
}
