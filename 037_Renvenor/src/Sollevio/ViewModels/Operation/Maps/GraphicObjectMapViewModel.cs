namespace Renvenor.Sollevio.ViewModels.Operation.Maps
{
    using System.Linq;

    using Renvenor.Sollevio.Business.Models;
    using Renvenor.Sollevio.Entities;
    using Renvenor.Sollevio.Entities.Client;
    using Renvenor.Sollevio.Entities.Enums;
    using Renvenor.Sollevio.Framework;
    using Renvenor.Sollevio.Framework.Services;
    using Renvenor.Sollevio.ViewModels.Screens;

    using Indeed;

    public class GraphicObjectMapViewModel : GraphicObjectViewModel<MapInfo>
    {
        private readonly MapsViewModel owner;

        public GraphicObjectMapViewModel(string graphicId, GraphicObjectInfo objectInfo, MapsViewModel owner)
            : base(graphicId, objectInfo)
        {
            this.owner = owner;
            // AssociatedComponent stays null when no map matches the component ID; SingleOrDefault
            // throws on duplicate IDs.
            AssociatedComponent = owner.Maps.SingleOrDefault(x => x.ID == objectInfo.ComponentID);
        }

        protected override void ExecuteFunction(int code, bool isDoubleClick = false)
        {
            if (code == 20)
            {
                // Function code 20 switches to the linked map; First throws if that map is not
                // among the displayed maps.
                owner.SelectedMap = owner.DisplayedMaps.First(x => x.ID == Component.ComponentID);
            }
            else
            {
                base.ExecuteFunction(code, isDoubleClick);
            }
        }

        /// <summary>
        /// Left empty, so refreshing this object does nothing.
        /// </summary>
        public override void Refresh()
        {
        }
    }
}
