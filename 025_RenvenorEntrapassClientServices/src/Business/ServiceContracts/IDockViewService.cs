/*
 * Contract for dock views: add and update send a DockViewInfo, and get takes a dock view id.
 */
using System;
using Indeed;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Business.Models;

namespace Renvenor.Entrapass.Business.ServiceContracts
{
    public interface IDockViewService
    {
        IAsyncData<IRestResponse> UpdateDockview(Guid sdKey, DockViewInfo v);

        IAsyncData<IRestResponse> AddDockview(Guid sdKey, DockViewInfo v);

        IAsyncData<IRestResponse> GetDockview(Guid sdKey, string dockViewId);
    }
}
