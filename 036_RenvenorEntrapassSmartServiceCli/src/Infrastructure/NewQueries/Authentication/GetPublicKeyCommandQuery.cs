/*
 * Fetches a string from the GetPublicKey endpoint of the configured system URI with a GET request
 * built through QueryBuilder, and passes the caller's cancellation token through.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Authentication
{
    using System.Threading;
    using System.Threading.Tasks;
    using Renvenor.Entrapass.SmartService.Client.Business.Options.Authentication;

    public class GetPublicKeyCommandQuery
    {
        private readonly LoginOptions options;

        public GetPublicKeyCommandQuery(LoginOptions options)
        {
            this.options = options;
        }

        public Task<string> ExecuteAsync(CancellationToken cancellationToken)
        {
            // The query is rebuilt on every call from the current options, so nothing is cached
            // between calls.
            return QueryBuilder
                .Create(this.options.System.Uri)
                .Endpoint("GetPublicKey")
                .Get()
                .ToQuery()
                .SendAsync<string>(cancellationToken);
        }
    }
}
