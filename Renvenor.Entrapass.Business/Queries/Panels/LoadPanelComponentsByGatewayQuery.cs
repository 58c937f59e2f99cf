/*
 * Loads the components of one gateway's panels through IIntrusionService. Each light DTO becomes a
 * LightComponentOfPanelComponentInfo whose panel type is read from the DTO's Object text. The
 * result is an Rx observable of arrays, one per emitted response.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Entities.Arrays;

namespace Renvenor.Entrapass.Business.Queries.Panels
{
    /// <summary>
    /// The intrusion components of a gateway's panels, each of the type its Object names (Output
    /// when it names none known).
    /// </summary>
    public class LoadPanelComponentsByGatewayQuery
    {
        private readonly int gatewayId;

        public LoadPanelComponentsByGatewayQuery(RenvenorContext context, int gatewayId)
        {
            Context = context;
            this.gatewayId = gatewayId;
        }

        public RenvenorContext Context { get; private set; }

        public IObservable<LightComponentOfPanelComponentInfo[]> Execute()
        {
            return ServiceProvider.Instance.Resolve<IIntrusionService>().GetPanelComponentsByGateway(Context.Operator.SdKey, gatewayId)
                .ErrorsAsExceptions()
                .Select(response => (((ArrayOfLightComponentOfPanelComponentDTO)response).Items ?? new LightComponentDTO[0])
                    .Select(dto =>
                    {
                        PanelComponentType type;
                        // TryParse ignores case, so "output" and "OUTPUT" both give Output. Null
                        // or unknown text, say "Foo", falls back to Output. Numeric text parses to
                        // that value even when no member has it. Object is copied as received, so
                        // it can differ from the chosen type.
                        return new LightComponentOfPanelComponentInfo(Enum.TryParse(dto.Object, true, out type) ? type : PanelComponentType.Output)
                        {
                            ID = dto.ID,
                            Description = dto.Description,
                            Object = dto.Object
                        };
                    }).ToArray());
        }
    }
}
