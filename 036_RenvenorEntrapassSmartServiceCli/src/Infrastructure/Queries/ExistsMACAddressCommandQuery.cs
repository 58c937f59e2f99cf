/*
 * Query that sends one MAC address to the ExistsMACAddress endpoint and returns the
 * MACAddressInfoDto the service answers with.
 */
namespace  Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Threading;
    using System.Threading.Tasks;
    public class ExistsMACAddressCommandQuery : ICommandQuery<MACAddressInfoDto>
    {
        private readonly string macAddress;

        public ExistsMACAddressCommandQuery(string macAddress)
        {
            this.macAddress = macAddress;
        }
        /// <inheritdoc/>
        public Task<MACAddressInfoDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            // The address is passed unchanged as a URL parameter over GET; no format check is done
            // here, so any string reaches the service.
            return QueryBuilder
                .Create(system.Uri)
                .Endpoint("ExistsMACAddress")
                .SessionKey(sessionKey)
                .UrlParameter("macAddress", macAddress)
                .Get()
                .ToQuery()
                .SendAsync<MACAddressInfoDto>(cancellationToken);
        }
    }
}
