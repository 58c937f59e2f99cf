/*
 * Sends elevator commands, each as a PUT against its own endpoint with the session key and the
 * elevator id as a URL parameter, reading every reply as ServiceCommandResultDto. Three
 * independent classes share this pattern; only the back-to-schedule command carries a second
 * value, forceSend. None of them keeps state between calls beyond the values given to its
 * constructor.
 */
using System.Threading;
using System.Threading.Tasks;

using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class ElevatorBackToScheduleDoorGroupCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly string id;
        private readonly string forceSend;

        public ElevatorBackToScheduleDoorGroupCommandQuery(string id, string forceSend)
        {
            this.id = id;
            this.forceSend = forceSend;
        }

        /// <summary>
        /// forceSend goes into the query string and is also passed to PutXml as the body, so both
        /// carry the same string.
        /// </summary>
        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("ElevatorBackToScheduleDoorGroup")
                .SessionKey(sessionKey)
                .UrlParameter("id", id)
                .UrlParameter("forceSend", forceSend)
                .PutXml(forceSend)
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }

    /// <summary>
    /// Disables the elevator's reader through ElevatorDisableReader; Put sends no body, so the id
    /// in the query string is all the request carries.
    /// </summary>
    public class ElevatorDisableReaderCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly string id;

        public ElevatorDisableReaderCommandQuery(string id)
        {
            this.id = id;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("ElevatorDisableReader")
                .SessionKey(sessionKey)
                .UrlParameter("id", id)
                .Put()
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }

    /// <summary>
    /// Enables the elevator's reader again, mirroring the disable command with only the endpoint
    /// name changed to ElevatorEnableReader.
    /// </summary>
    public class ElevatorEnableReaderCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly string id;

        public ElevatorEnableReaderCommandQuery(string id)
        {
            this.id = id;
        }

        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("ElevatorEnableReader")
                .SessionKey(sessionKey)
                .UrlParameter("id", id)
                .Put()
                .ToQuery()
                .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }
}
