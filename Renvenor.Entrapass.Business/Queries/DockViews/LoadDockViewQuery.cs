/*
 * Asks IDockViewService, resolved when Execute runs, for one dock view by id. The response is cast
 * straight to DockViewInfo, so the service must answer with that type. Unlike the IAsyncQuery
 * classes, Execute returns a plain IObservable.
 */
using System;
using System.Reactive.Linq;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.ServiceContracts;

namespace Renvenor.Entrapass.Business.Queries.DockViews
{
    /// <summary>
    /// A saved dock view, by its id.
    /// </summary>
    public class LoadDockViewQuery
    {
        private readonly string dockViewId;

        public LoadDockViewQuery(RenvenorContext context, string dockViewId)
        {
            Context = context;
            this.dockViewId = dockViewId;
        }

        public RenvenorContext Context { get; private set; }

        public IObservable<DockViewInfo> Execute()
        {
            return ServiceProvider.Instance.Resolve<IDockViewService>().GetDockview(Context.Operator.SdKey, dockViewId)
                .ErrorsAsExceptions()
                .Select(response => (DockViewInfo)response);
        }
    }
}
