using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Entities.Arrays;

namespace Renvenor.Entrapass.Business.Queries.Reports
{
    /// <summary>
    /// The server's reports (the client services' report list), which the custom report wizard offers; a server
    /// error comes as the error.
    /// </summary>
    public class LoadReportsQuery
    {
        public LoadReportsQuery(RenvenorContext context)
        {
            Context = context;
        }

        public RenvenorContext Context { get; private set; }

        public IObservable<IList<ReportInfo>> Execute()
        {
            return ServiceProvider.Instance.Resolve<IReportService>().GetReports(Context.Operator.SdKey)
                .ErrorsAsExceptions()
                .Select(response => (IList<ReportInfo>)(((ArrayOfLightComponentOfReportDTO)response).Items ?? new Entities.LightComponentDTO[0])
                    .Select(dto => new ReportInfo { ID = dto.ID, Description = dto.Description }).ToList());
        }
    }
}
