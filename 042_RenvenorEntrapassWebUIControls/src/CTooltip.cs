/*
 * Tooltip that returns a widget it builds itself from any object, overriding GetContent; the
 * default constructor uses an empty string.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Controls
{
	public class CTooltip : NTooltip
	{
		#region Static

		public static readonly NSchema CTooltipSchema;
		static CTooltip()
		{
			CTooltipSchema = NSchema.Create(typeof(CTooltip), NTooltip.NTooltipSchema);
		}

		#endregion

		#region Fields/Properties

		NWidget customContent;

		#endregion

		#region Constructors

		public CTooltip() : this(string.Empty)
		{

		}
		public CTooltip(object content)
		{
			this.SetContent(content);
		}

		#endregion

		#region Methods

		public void SetContent(object content)
		{
			// The content is converted once here and returned as it is each time the tooltip asks
			// for it.
			this.customContent = NWidget.FromObject(content);
		}

		#endregion

		#region Overrides

		public override NWidget GetContent()
		{
			return customContent;
		}


		#endregion
	}
}
