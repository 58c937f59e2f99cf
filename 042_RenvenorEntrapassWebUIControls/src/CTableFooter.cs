/*
 * Table section used as a footer; it only registers its own schema and adds no behaviour beyond
 * CTableSection.
 */
using Nevron.Nov.UI;
using Nevron.Nov.Dom;

namespace Renvenor.Entrapass.Web.UI.Controls
{
	public class CTableFooter : CTableSection
	{
		#region Static

		public static readonly NSchema CTableFooterSchema;
		static CTableFooter()
		{
			CTableFooterSchema = NSchema.Create(typeof(CTableFooter), CTableSection.CTableSectionSchema);
		}

		#endregion

		#region Constructors

		public CTableFooter()
		{
		}

		#endregion
	}
}
