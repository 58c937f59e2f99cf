/*
 * Loads one graphic through IMapService and turns its placed objects into GraphicObjectInfo
 * models. Unlike the IAsyncQuery classes, it returns an Rx observable. The mapping runs in Select
 * for each response that the chain after ErrorsAsExceptions emits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Queries.Maps
{
    /// <summary>
    /// The objects placed on a map (the client services' graphic by id).
    /// </summary>
    public class LoadGraphicObjectsQuery
    {
        private readonly string graphicId;

        public LoadGraphicObjectsQuery(RenvenorContext context, string graphicId)
        {
            Context = context;
            this.graphicId = graphicId;
        }

        public RenvenorContext Context { get; private set; }

        public IObservable<IList<GraphicObjectInfo>> Execute()
        {
            return ServiceProvider.Instance.Resolve<IMapService>().GetGraphic(Context.Operator.SdKey, graphicId)
                .ErrorsAsExceptions()
                .Select(response => (IList<GraphicObjectInfo>)(((GraphicDTO)response).GraphicObjects ?? new GraphicObjectDTO[0])
                    .Select(dto => new GraphicObjectInfo(dto)).ToList());
        }
    }
}
