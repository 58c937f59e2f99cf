/*
 * Grid view that registers its own schema and widens the inner adorners area by one unit to the
 * left; the paint overrides only call the base.
 */
using Nevron.Nov.UI;
using Nevron.Nov.Dom;
using Nevron.Nov.Grid;
using Nevron.Nov.Graphics;

namespace Renvenor.Entrapass.Web.UI.Controls
{
	public class CTableGridView : NTableGridView
	{
		#region Static

		public static readonly NSchema CTableGridSchema;
		static CTableGridView()
		{
			CTableGridSchema = NSchema.Create(typeof(CTableGridView), NTableGridView.NTableGridViewSchema);
		}

		#endregion

		#region Constructors

		public CTableGridView()
		{
			
		}
		#endregion

		#region Overrides

		public override void DoPrePaint(NPaintVisitor visitor)
		{
			base.DoPrePaint(visitor);
		}
		public override void DoPostPaint(NPaintVisitor visitor)
		{
			base.DoPostPaint(visitor);
		}

		protected override NRectangle GetInnerAdornersArea(NRectangle contentArea)
		{
			// Moving X left by one while growing Width by one keeps the right edge fixed: X 10 and
			// Width 100 become 9 and 101, still ending at 110.
			contentArea.X--;
			contentArea.Width++;
			return base.GetInnerAdornersArea(contentArea);
		}

		#endregion
	}
}
