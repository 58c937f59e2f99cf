/*
 * Links a graphic object on a map to one of the owner's maps, so that function code 20 switches
 * the owner's selected map to the linked map, while other codes go to the base handling.
 */
namespace Renvenor.Entrapass.ViewModels.Operation.Maps
{
    using System.Linq;

    using Renvenor.Entrapass.Business.Models;
    using Renvenor.Entrapass.Entities;
    using Renvenor.Entrapass.Framework;
    using Renvenor.Entrapass.Framework.Services;

    using Indeed;

    public class GraphicObjectMapViewModel : GraphicObjectViewModel<MapInfo>
    {
        private readonly MapsViewModel owner;

        public GraphicObjectMapViewModel(string graphicId, GraphicObjectInfo objectInfo, MapsViewModel owner)
            : base(graphicId, objectInfo)
        {
            this.owner = owner;
            // SingleOrDefault leaves the component null when no map has this ID and throws when
            // several do.
            AssociatedComponent = owner.Maps.SingleOrDefault(x => x.ID == objectInfo.ComponentID);
        }

        protected override void ExecuteFunction(int code, bool isDoubleClick = false)
        {
            if (code == 20)
            {
                // First throws unless a displayed map matches, so being in Maps is not enough.
                owner.SelectedMap = owner.DisplayedMaps.First(x => x.ID == Component.ComponentID);
            }
            else
            {
                base.ExecuteFunction(code, isDoubleClick);
            }
        }

        public override void Refresh()
        {
        }
    }
}
