/*
 * Builds a page that lists controllers by description. The constructor creates an empty stack
 * panel, and GetContentWidget starts the asynchronous load and returns that panel. As the fetched
 * controllers arrive, the load appends one small panel per controller to it.
 */
using Nevron.Nov.UI;
using System;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers
{
    public class ControllerListView : ViewBase
    {
        readonly ControllerListViewModel viewModel = new ControllerListViewModel();
        NStackPanel mainPanel;

        public ControllerListView() : base(SR.ListControllers)
        {
            InitializeComponents();
        }

        protected override NWidget GetContentWidget()
        {
            // The load task is not awaited, so the empty panel is returned straight away and the
            // items are added once the await in the load completes.
            Load();
            return mainPanel;
        }

        private async Task Load()
        {
            // The fetch is given no cancellation token, so it cannot be cancelled from here.
            var ctlrsCollection = await viewModel.GetListAsync(System.Threading.CancellationToken.None);
            foreach (ControllerListDetailViewModel inputItem in ctlrsCollection)
            {
                NWidget item = CreateControllerPanel(inputItem);
                mainPanel.Add(item);
            }
        }

        private void InitializeComponents()
        {
            mainPanel = new NStackPanel();
        }

        NWidget CreateControllerPanel(ControllerListDetailViewModel model)
        {
            NStackPanel panel = new NStackPanel();
            // Each row shows only the Description of the wrapped controller model.
            NLabel label = new NLabel(model.Model.Description);
            panel.Add(label);
            return panel;
        }
    }

}
