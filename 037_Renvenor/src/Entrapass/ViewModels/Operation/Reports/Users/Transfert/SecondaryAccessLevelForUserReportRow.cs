/*
 * Carries three display strings for one secondary access level in a user report: a description, an
 * end date and UsingEndDate. There is no logic here; callers set and read them freely.
 */
using Renvenor.Entrapass.ViewModels.Operation.Reports.Users.Results;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.Queries;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Business.Queries.Pictures;
using Renvenor.Entrapass.Framework.Extensions;
using System.Reactive.Linq;
using System.Reactive;
using Renvenor.Entrapass.Framework.Contexts;
using Renvenor.Entrapass.Framework.Resources;

namespace Renvenor.Entrapass.ViewModels.Operation.Reports.Users.Transfert
{
	public class SecondaryAccessLevelForUserReportRow
	{
		public string Description { get; set; }
		public string EndDate { get; set; }
		public string UsingEndDate { get; set; }
	}
}
