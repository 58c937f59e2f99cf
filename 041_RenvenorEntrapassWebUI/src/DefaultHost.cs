/*
 * Host widget whose content is a system list view built on a new system flow view model; its other
 * members do nothing.
 */
using System.Threading;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Login;

// ReSharper disable once CheckNamespace
namespace Renvenor.Entrapass.Web.UI
{
    public class DefaultHost : WidgetBase
    {
        public void AddExternalCancellationToken(CancellationToken cancellationToken)
        {
        }
        public void SendAnalytics()
        {
        }
        public void Created()
        {
        }
        public override NWidget GetWidget()
        {
            // Builds a new view each call.
            return (ViewBase)new SystemListView(new SystemFlowViewModel());
        }
    }
}
