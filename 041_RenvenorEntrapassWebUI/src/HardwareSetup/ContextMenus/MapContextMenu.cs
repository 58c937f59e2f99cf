/*
 * Provides a one-entry context menu that displays a map, either in the map view already open or in
 * a new tab. The entry is created disabled in BuildContextMenu and is enabled only through Update.
 */
namespace Renvenor.Entrapass.Web.UI.HardwareSetup.ContextMenus
{
    #region Using Directives

    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using Nevron.Nov.UI;
    using Renvenor.Entrapass.Web.Configuration;
    using Renvenor.Entrapass.Web.UI.Controls;
    using Renvenor.Entrapass.Web.UI.Controls.ContextMenu;
    using Renvenor.Entrapass.Web.UI.Operation.Maps;
    using Renvenor.Entrapass.Web.UI.Resources;

    #endregion

    public class MapContextMenu: ContextMenuBase
    {
        public ContextMenuItemModel ViewMap { get; private set; }


        protected override void BuildContextMenu()
        {
            this.ContextMenu = new List<ContextMenuItemModelBase>();

            this.ViewMap = new ContextMenuItemModel(SR.DisplayMap)
            {
                Icon = CImageBoxVariable.CreateImageBox(ImageType.Map),
                Tag = MapCommandType.Display,
                Enabled = false
            };

            this.ContextMenu.Add(this.ViewMap);
        }

        public void Update()
        {
            this.EnableAll();
        }

        /// <summary>
        /// Only Display is handled; other command types do nothing. If the current view is a
        /// MapView, it switches to the map id instead of opening another tab; any other view, or
        /// null, opens a tab whose MapView is created from the id by the supplied factory.
        /// </summary>
        public async Task ExecuteCommandAsync(int id, MapCommandType commandType, CancellationToken cancellationToken, IView view = null)
        {
            switch (commandType)
            {
                case MapCommandType.Display:

                    if (view is MapView mapView)
                    {
                        mapView.SelectMap(id);
                    }
                    else
                    {
                        ApplicationContext.Current.MainTab.AddTabPage(ApplicationContext.Current.Menu.OperationMapMenu,
                            () => new MapView(id));
                    }
                    break;
            }
        }
    }
}
