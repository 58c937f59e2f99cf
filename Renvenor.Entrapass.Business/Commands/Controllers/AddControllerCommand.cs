/*
 * Wraps the MAC address in a ControllerDTO and calls AddController with the operator's SdKey and
 * the site id. The DTO is created fresh inside Execute, and the service is resolved from
 * ServiceProvider.Instance at that time.
 */
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Commands.Controllers
{
    /// <summary>
    /// Adds the controller of that MAC address to a connection (a site).
    /// </summary>
    public class AddControllerCommand : IAsyncCommand<RenvenorContext>
    {
        private readonly string macAddress;
        private readonly string siteId;

        public AddControllerCommand(string macAddress, string siteId, RenvenorContext context)
        {
            this.macAddress = macAddress;
            this.siteId = siteId;
            Context = context;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            // Only MACAddress is set; every other ControllerDTO field stays at its default value.
            return ServiceProvider.Instance.Resolve<IControllerService>()
                .AddController(Context.Operator.SdKey, new ControllerDTO { MACAddress = macAddress }, siteId)
                .ErrorsAsExceptions();
        }
    }
}
