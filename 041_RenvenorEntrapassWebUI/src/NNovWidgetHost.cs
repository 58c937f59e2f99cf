using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI
{
    /// <inheritdoc/>
    public class NNovWidgetHost : Nevron.Nov.Windows.NNovWidgetHost<NWidget>
    {
        /// <inheritdoc/>
        public NNovWidgetHost()
        {
        }

        /// <inheritdoc/>
        public NNovWidgetHost(NWidget widget) : base(widget)
        {
        }
    }
}
