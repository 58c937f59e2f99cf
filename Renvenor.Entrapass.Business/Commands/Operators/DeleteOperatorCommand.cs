/*
 * Stores an operator id and, on Execute, asks IOperatorService.DeleteOperator to remove it,
 * authenticating with the SdKey of the context's current operator. The service is resolved from
 * ServiceProvider.Instance at that time.
 */
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Commands.Operators
{
    /// <summary>
    /// Deletes an operator by its id; a server error comes as the error.
    /// </summary>
    public class DeleteOperatorCommand : IAsyncCommand<RenvenorContext>
    {
        private readonly string operatorId;

        /// <summary>
        /// Here the id comes before the context, the reverse of DeleteCardCommand's order.
        /// </summary>
        public DeleteOperatorCommand(string operatorId, RenvenorContext context)
        {
            this.operatorId = operatorId;
            Context = context;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            return ServiceProvider.Instance.Resolve<IOperatorService>().DeleteOperator(Context.Operator.SdKey, operatorId).ErrorsAsExceptions();
        }
    }
}
