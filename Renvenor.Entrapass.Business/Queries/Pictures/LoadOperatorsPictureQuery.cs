/*
 * Wraps the picture service's operator picture call. The constructor stores the id and the
 * context. Execute resolves IPictureService on each call and returns the asynchronous response
 * after ErrorsAsExceptions.
 */
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework.Interfaces.Queries;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Queries.Pictures
{
    /// <summary>
    /// Loads an operator's picture (its bytes as a MemoryStream); a server error comes as the error.
    /// </summary>
    public class LoadOperatorsPictureQuery : IAsyncQuery<RenvenorContext>
    {
        private readonly string operatorId;

        public LoadOperatorsPictureQuery(string operatorId, RenvenorContext context)
        {
            this.operatorId = operatorId;
            Context = context;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            // The id goes on as text, with no parsing, unlike LoadOperatorItemByIdQuery. A
            // non-numeric id therefore reaches the service rather than failing here.
            return ServiceProvider.Instance.Resolve<IPictureService>().GetOperatorPicture(Context.Operator.SdKey, operatorId).ErrorsAsExceptions();
        }
    }
}
