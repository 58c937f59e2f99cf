/*
 * Tree view that gives a label inside an item a tooltip with the label's text when the label is
 * about as wide as the visible area. Each node inserted into the top-level items gets mouse enter
 * and mouse out handlers.
 */
using Nevron.Nov;
using Nevron.Nov.UI;
using Nevron.Nov.Dom;
using Renvenor.Entrapass.Web.NOV;

namespace Renvenor.Entrapass.Web.UI.Controls
{
	public class CTreeView : NTreeView
	{
		#region Static

		public static readonly NSchema CTreeViewSchema;
		static CTreeView()
		{
			CTreeViewSchema = NSchema.Create(typeof(CTreeView), NTreeView.NTreeViewSchema);
		}

		#endregion

		#region Constructors

		public CTreeView()
		{
			// Only direct children of Items are hooked here, when they are inserted.
			this.Items.ChildInserted += Items_ChildInserted;
		}

		private void Items_ChildInserted(NInsertChildEventArgs arg)
		{
			((NWidget)arg.InsertedNode).MouseEnter += new Function<NMouseOverChangeEventArgs>(CTreeView_MouseEnter);
			((NWidget)arg.InsertedNode).MouseOut += new Function<NMouseOverChangeEventArgs>(CTreeView_MouseOut);
		}
		private void CTreeView_MouseOut(NMouseOverChangeEventArgs arg)
		{
			// Only mouse out events whose target is an NLabel are handled and stopped.
			if (arg.TargetNode is NLabel targetNode)
			{
				if (targetNode.DesiredWidth > this.Width)
				{
					targetNode.Tooltip = null;
				}
				arg.StopPropagation();
			}
		}
		private void CTreeView_MouseEnter(NMouseOverChangeEventArgs arg)
		{
			if (arg.TargetNode is NLabel targetNode)
			{
				// The space for the label is the view width less the visible vertical scroll bar,
				// both label paddings, both item paddings and a further 30 units.
				double scrollBarWidth = this.VScrollBar.IsVisible()? this.VScrollBar.Width: 0;
				double treeViewItemPadding = 0;

				if (arg.CurrentTargetNode is NTreeViewItem treeViewItem)
				{
					treeViewItemPadding = treeViewItem.Padding.Left + treeViewItem.Padding.Right;
				}

				// With width 200, a visible scroll bar of 17, label padding 2 and 2 and item
				// padding 5 and 5, the limit is 200 minus 17, 4, 10 and 30, which is 139, so a
				// label with desired width 150 gets a tooltip.
				if (targetNode.DesiredWidth >= this.Width - scrollBarWidth - targetNode.Padding.Left - targetNode.Padding.Right - treeViewItemPadding - 30)
				{
					targetNode.Tooltip = new CTooltip(targetNode.Text) { ContentType = ENTooltipContentType.Text, ShowDuration = -1, NextShowDelay = 0, Position = ENTooltipPosition.Bottom, ShowOnDisabled = true };
				}
				else
				{
					targetNode.Tooltip = null;
				}

				// Because NLabel is below 2 layers (NLabel->NContentHolder->NTreeViewItem)
				arg.StopPropagation();
			}
		}
		#endregion
	}
}
