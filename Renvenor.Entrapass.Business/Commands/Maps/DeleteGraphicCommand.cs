/*
 * Holds a graphic id and, on Execute, calls IMapService.RemoveGraphic with it and the SdKey of the
 * context's current operator. The service is resolved from ServiceProvider.Instance at that
 * moment.
 */
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Commands.Maps
{
    /// <summary>
    /// Deletes a map; a server error comes as the error.
    /// </summary>
    public class DeleteGraphicCommand : IAsyncCommand<RenvenorContext>
    {
        private readonly string graphicId;

        public DeleteGraphicCommand(RenvenorContext context, string graphicId)
        {
            Context = context;
            this.graphicId = graphicId;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            // The command and the service use different verbs, Delete and RemoveGraphic, for the
            // same request.
            return ServiceProvider.Instance.Resolve<IMapService>().RemoveGraphic(Context.Operator.SdKey, graphicId).ErrorsAsExceptions();
        }
    }
}
