using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Commands.Maps
{
    /// <summary>
    /// Saves a map: as a new one (added or cloned; the answer holds its id) or over the stored one;
    /// a server error comes as the error.
    /// </summary>
    public class SaveGraphicCommand : IAsyncCommand<RenvenorContext>
    {
        private readonly GraphicDTO graphic;
        private readonly bool asNew;

        public SaveGraphicCommand(GraphicDTO graphic, bool asNew, RenvenorContext context)
        {
            Context = context;
            this.graphic = graphic;
            this.asNew = asNew;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            var service = ServiceProvider.Instance.Resolve<IMapService>();
            return (asNew
                    ? service.AddGraphic(Context.Operator.SdKey, graphic)
                    : service.UpdateGraphic(Context.Operator.SdKey, graphic))
                .ErrorsAsExceptions();
        }
    }
}
