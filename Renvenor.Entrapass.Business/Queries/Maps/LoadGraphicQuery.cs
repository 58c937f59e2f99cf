using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework.Interfaces.Queries;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Queries.Maps
{
    /// <summary>
    /// One map whole (GraphicDTO with its objects, the client services' graphic by id), to be edited; a server
    /// error comes as the error.
    /// </summary>
    public class LoadGraphicQuery : IAsyncQuery<RenvenorContext>
    {
        private readonly string graphicId;

        public LoadGraphicQuery(RenvenorContext context, string graphicId)
        {
            Context = context;
            this.graphicId = graphicId;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            return ServiceProvider.Instance.Resolve<IMapService>().GetGraphic(Context.Operator.SdKey, graphicId).ErrorsAsExceptions();
        }
    }
}
