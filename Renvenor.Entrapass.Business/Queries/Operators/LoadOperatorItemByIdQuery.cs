/*
 * Wraps the operator service's by-id call. The constructor stores the id text and the context,
 * taking the id first, unlike most queries here. Execute resolves IOperatorService and passes the
 * id on as an int.
 */
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework.Interfaces.Queries;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Queries.Operators
{
    /// <summary>
    /// Loads one operator (OperatorInfoDTO) by its id; a server error comes as the error.
    /// </summary>
    public class LoadOperatorItemByIdQuery : IAsyncQuery<RenvenorContext>
    {
        private readonly string operatorId;

        public LoadOperatorItemByIdQuery(string operatorId, RenvenorContext context)
        {
            this.operatorId = operatorId;
            Context = context;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            // The id is parsed only here, so the constructor accepts a bad value. A null id throws
            // ArgumentNullException, non-numeric text throws FormatException, and a value beyond
            // Int32 throws OverflowException.
            return ServiceProvider.Instance.Resolve<IOperatorService>().GetOperatorItemById(Context.Operator.SdKey, int.Parse(operatorId)).ErrorsAsExceptions();
        }
    }
}
