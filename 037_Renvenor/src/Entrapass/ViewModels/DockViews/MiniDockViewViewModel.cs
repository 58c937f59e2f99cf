using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using Renvenor.Entrapass.Business.Commands.DockViews;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.Queries.DockViews;
using Renvenor.Entrapass.ViewModels.Commands;
using Renvenor.Entrapass.ViewModels.Operation;

namespace Renvenor.Entrapass.ViewModels.DockViews
{
    /// <summary>
    /// The dock views page: the dock views the operator saved or opened in this session; a dock view
    /// is saved to the server (added the first time) and loaded back by its id.
    /// </summary>
    public class MiniDockViewViewModel : ViewModelBase
    {
        public IList<DockViewInfo> DockViews
        {
            get { return GetValue(() => DockViews, () => new List<DockViewInfo>()); }
            set { SetValue(() => DockViews, value); }
        }

        public IObservable<DockViewInfo> SaveDockView(DockViewInfo dockView)
        {
            return this.Run(new SaveDockViewCommand(RenvenorContext, dockView).Execute()
                .AttachErrorHandling(this)
                .Select(_ => dockView)
                .Do(Keep));
        }

        public IObservable<DockViewInfo> LoadDockView(string dockViewId)
        {
            return this.Run(new LoadDockViewQuery(RenvenorContext, dockViewId).Execute()
                .AttachErrorHandling(this)
                .Do(Keep));
        }

        /// <summary>
        /// The dock view takes the place of the one of its id in the list.
        /// </summary>
        private void Keep(DockViewInfo dockView)
        {
            DockViews = DockViews.Where(d => d.DockViewId != dockView.DockViewId).Concat(new[] { dockView }).ToList();
        }
    }
}
