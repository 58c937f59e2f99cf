using System;
using System.Reactive.Linq;
using Renvenor.Entrapass.Business.Queries.Maps;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.ViewModels.Commands;

namespace Renvenor.Entrapass.ViewModels.Operation.Maps.Configuration
{
    /// <summary>
    /// The map that the map window edits: a new empty one, or one of the server's read whole (its
    /// name and objects); in clone mode it is saved as a new map.
    /// </summary>
    public class GraphicConfigurationViewModel : ViewModelBase
    {
        public GraphicConfigurationViewModel()
        {
            Graphic = new GraphicDTO { ID = "0", GraphicObjects = new GraphicObjectDTO[0] };
        }

        public GraphicConfigurationViewModel(string graphicId)
        {
            this.Run(new LoadGraphicQuery(RenvenorContext, graphicId).Execute()
                    .AttachErrorHandling(this)
                    .OfType<GraphicDTO>())
                .Subscribe(graphic => Graphic = graphic, _ => { });
        }

        public GraphicDTO Graphic
        {
            get { return GetValue(() => Graphic); }
            set { SetValue(() => Graphic, value); }
        }

        public bool CloneMode
        {
            get { return GetValue(() => CloneMode); }
            set { SetValue(() => CloneMode, value); }
        }
    }
}
