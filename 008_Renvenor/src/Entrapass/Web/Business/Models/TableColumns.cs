/*
 * Describes one table column by a display name, a property name and whether it is shown by
 * default.
 */
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.Web.Business.Models
{
	public class TableColumns : ModelBase
	{
		public string DisplayName { get; set; }
		public bool ShowByDefault { get; set; }
		public string PropertyName { get; set; }
	}
}
