/*
 * Loads, through IIntrusionService, the operations offered by one gateway's panel components and
 * wraps each DTO in an OperationInfoInfo. The result is an Rx observable that builds one array per
 * emitted response.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Queries.Panels
{
    /// <summary>
    /// The operations the intrusion components of a gateway offer.
    /// </summary>
    public class LoadOperationsInfoByGatewayQuery
    {
        private readonly int gatewayId;

        public LoadOperationsInfoByGatewayQuery(RenvenorContext context, int gatewayId)
        {
            Context = context;
            this.gatewayId = gatewayId;
        }

        public RenvenorContext Context { get; private set; }

        public IObservable<OperationInfoInfo[]> Execute()
        {
            return ServiceProvider.Instance.Resolve<IIntrusionService>().GetPanelComponentOperationsByGateway(Context.Operator.SdKey, gatewayId)
                .ErrorsAsExceptions()
                .Select(response => (((OperationInfosDTO)response).Items ?? new OperationInfoDTO[0]).Select(dto => new OperationInfoInfo(dto)).ToArray());
        }
    }
}
