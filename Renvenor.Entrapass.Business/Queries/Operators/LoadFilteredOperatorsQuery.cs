/*
 * Wraps the operator service's filtered list call. Execute resolves IOperatorService on each call
 * and hands the three stored strings over as given, with no parsing or defaults. A null argument
 * therefore reaches the service as null.
 */
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework.Interfaces.Queries;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Queries.Operators
{
    /// <summary>
    /// The operators whose filtered field contains a text, from a list index on.
    /// </summary>
    public class LoadFilteredOperatorsQuery : IAsyncQuery<RenvenorContext>
    {
        private readonly string filter;
        private readonly string contains;
        private readonly string listIndex;

        public LoadFilteredOperatorsQuery(RenvenorContext context, string filter, string contains, string listIndex)
        {
            Context = context;
            this.filter = filter;
            this.contains = contains;
            this.listIndex = listIndex;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            // Unlike the by-id and picture queries, the response is returned as the service gives
            // it, without ErrorsAsExceptions.
            return ServiceProvider.Instance.Resolve<IOperatorService>().GetListOfFilteredOperators(Context.Operator.SdKey, filter, contains, listIndex);
        }
    }
}
