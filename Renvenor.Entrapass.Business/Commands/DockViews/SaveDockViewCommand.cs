/*
 * Chooses between add and update from the dock view's id. On an add, a Reactive Do step writes the
 * id the server answers back into the stored DockViewInfo.
 */
using System.Reactive.Linq;
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Commands.DockViews
{
    /// <summary>
    /// Saves a dock view: added when it has no id yet (it then takes the id the server answers),
    /// else updated; a server error comes as the error.
    /// </summary>
    public class SaveDockViewCommand : IAsyncCommand<RenvenorContext>
    {
        private readonly DockViewInfo dockView;

        public SaveDockViewCommand(RenvenorContext context, DockViewInfo dockView)
        {
            Context = context;
            this.dockView = dockView;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            var service = ServiceProvider.Instance.Resolve<IDockViewService>();
            // Null and empty ids both take the add path; any other string, numeric or not, goes to
            // UpdateDockview.
            if (!string.IsNullOrEmpty(dockView.DockViewId))
            {
                return service.UpdateDockview(Context.Operator.SdKey, dockView).ErrorsAsExceptions();
            }

            return service.AddDockview(Context.Operator.SdKey, dockView)
                .ErrorsAsExceptions()
                .Do(response =>
                {
                    // Only a ValueRestResponse<int> carries an id; any other response type leaves
                    // DockViewId unchanged. The write happens in the Do step as each response
                    // passes through the sequence, not when Execute returns.
                    var id = response as ValueRestResponse<int>;
                    if (id != null)
                    {
                        // Invariant culture fixes the form of the id string, e.g. 42 becomes "42"
                        // and -7 becomes "-7" whatever the current culture's sign symbol.
                        dockView.DockViewId = id.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    }
                })
                .AsAsyncData();
        }
    }
}
