using System;
using System.Reactive.Linq;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Queries.Panels
{
    /// <summary>
    /// The picture of an intrusion component type (the bytes of the server's bitmap); a server error
    /// comes as the error.
    /// </summary>
    public class LoadPanelComponentTypeImageQuery
    {
        private readonly int panelComponentType;

        public LoadPanelComponentTypeImageQuery(RenvenorContext context, int panelComponentType)
        {
            Context = context;
            this.panelComponentType = panelComponentType;
        }

        public RenvenorContext Context { get; private set; }

        public IObservable<byte[]> Execute()
        {
            return ServiceProvider.Instance.Resolve<IIntrusionService>().GetPanelComponentTypeImage(Context.Operator.SdKey, panelComponentType)
                .ErrorsAsExceptions()
                .Select(response => Convert.FromBase64String(((CommandResultDTO)response).ImageBuffer ?? string.Empty));
        }
    }
}
