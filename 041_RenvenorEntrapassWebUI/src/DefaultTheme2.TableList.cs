/*
 * Builds the theme rules that style table-list grids: the outer grid-view frame, the grid's row
 * fills and gridlines, the row and column headers, and the cells. Each rule is fetched by element
 * schema, optionally narrowed by states or ancestor contexts, and then given property values. The
 * current row, matched by its IsCurrent property, and rows tagged "TableListSelectedRow" get a
 * primary-colour band. More specific first, last and only-child rules close that band at the row's
 * left and right ends.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Grid;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.Style;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls;

namespace Renvenor.Entrapass.Web.UI
{
	public partial class DefaultTheme2 : NWindows8Theme
	{
		protected virtual void CreateTableListStyles()
		{
			NThemeRule tbl = GetRule(NTableGridView.NTableGridViewSchema);
			tbl.Set(NTableGridView.BorderThicknessProperty, new NMargins(1));
			tbl.Set(NTableGridView.BorderProperty, NBorder.CreateFilledBorder(ThemeColors.LightGrey));
			tbl.Set(NTableGridView.BackgroundFillProperty, new NColorFill(ThemeColors.DarkestGrey), true);
			tbl.Set(NTableGridView.PaddingProperty, NMargins.Zero);

			NThemeRule ts = GetRule(NTableGrid.NTableGridSchema);
			ts.Set(NTableGrid.TextFillProperty, new NColorFill(ThemeColors.DarkestGrey));
			ts.Set(NTableGrid.RowBackgroundFillProperty, new NColorFill(ThemeColors.White));
			ts.Set(NTableGrid.VerticalGridlinesStrokeProperty, new NStroke(1, ThemeColors.LightGrey));
			ts.Set(NTableGrid.HorizontalGridlinesStrokeProperty, new NStroke(1, ThemeColors.LightGrey));
			ts.Set(NTableGrid.AlternatingRowsProperty, true);
			ts.Set(NTableGrid.AlternatingRowBackgroundFillProperty, new NColorFill(ThemeColors.LightestGrey));
			ts.Set(NTableGrid.VerticalGridlinesStrokeProperty, new NStroke(1, ThemeColors.LightGrey));
			ts.Set(NTableGrid.HorizontalGridlinesStrokeProperty, new NStroke(1, ThemeColors.LightGrey));

			NThemeRule rh = GetRule(NRowHeader.NRowHeaderSchema);
			ClearBorderAndBackground(rh);
			DefaultSemiBoldFont(rh, 12);
			TextFill(rh, ThemeColors.LightestGrey);
			HorizontalPlacementCenter(rh);
			Padding(rh, new NMargins(15, 10));

			// The column-header skin's mouse-over and pressed styles lose their border and
			// background, so hovering or clicking a header shows no extra chrome over the dark
			// header fill.
			NThemeSkin ch = GetSkin(NColumnHeader.NColumnHeaderSchema);
			ClearBorderAndBackground(ch.GetStyle(IsMouseOverState));
			ClearBorderAndBackground(ch.GetStyle(IsPressedState));

			NThemeRule hdr = GetRule(NColumnHeader.NColumnHeaderSchema);
			ClearBorderAndBackground(hdr);
			DefaultSemiBoldFont(hdr, 12);
			TextFill(hdr, NColor.White);
			// Column headers are kept between 80 and 500 wide.
			hdr.Set(NColumnHeader.MinWidthProperty, 80.0);
			hdr.Set(NColumnHeader.MaxWidthProperty, 500.0);
			hdr.Set(NColumnHeader.PaddingProperty, new NMargins(12, 8));
			hdr.Set(NColumnHeader.BackgroundFillProperty, new NColorFill(ThemeColors.DarkestGrey), true);
			hdr.Set(NColumnHeader.BorderThicknessProperty, NMargins.Zero);

			hdr = GetRule(NColumnHeader.NColumnHeaderSchema, IsMouseOverState);
			ClearBorderAndBackground(hdr);

			// Labels inside column headers sit at the left with no padding of their own, so the
			// header's 12 by 8 padding alone sets the text inset.
			NThemeRule chl = GetRule(NLabel.NLabelSchema, CreateDescendantOfTypeContext(NColumnHeader.NColumnHeaderSchema));
			chl.Set(NLabel.HorizontalPlacementProperty, ENHorizontalPlacement.Left);
			chl.Set(NLabel.PaddingProperty, NMargins.Zero);

			// A state that matches a row only while its IsCurrent property is true; it is reused
			// below for the row text colour and the highlighted cell rules.
			NThemingState sia = CreateState(delegate(NSelectorBuilder sb)
			{
				sb.ValueEquals(NRow.IsCurrentProperty, true);
			});
			NThemeRule ridia = GetRule(NRow.NRowSchema, sia);
			TextFill(ridia, NColor.Black);

			var cri = GetRule(NCell.NCellSchema);
			ClearBorderAndBorderThickness(cri);
			Padding(cri, new NMargins(12, 8));
			TextFill(cri, ThemeColors.DarkestGrey);

			// Cells of the current row get a 3-wide primary border on top and bottom only.
			// Vertical padding drops from 8 to 5, so 5 plus the 3 border still equals the 8 of an
			// ordinary cell and the row height does not change.
			var cia = GetRule(NCell.NCellSchema, CreateDescendantOfTypeContext(NRow.NRowSchema), sia);
			cia.Set(NCell.BorderProperty, NBorder.CreateFilledBorder(ThemeColors.Primary));
			cia.Set(NCell.BorderThicknessProperty, new NMargins(0, 3, 0, 3));
			Padding(cia, new NMargins(12, 5));
			// The first cell also closes the band on the left: its 3 border plus 9 padding equals
			// the usual 12 inset.
			cia = GetRule(NCell.NCellSchema, IsFirstChildState, CreateDescendantOfTypeContext(NRow.NRowSchema), sia);
			cia.Set(NCell.BorderThicknessProperty, new NMargins(3, 3, 0, 3));
			Padding(cia, new NMargins(9, 5, 12, 5));
			// The last cell mirrors this on the right: 3 border plus 9 padding on that side.
			cia = GetRule(NCell.NCellSchema, IsLastChildState, CreateDescendantOfTypeContext(NRow.NRowSchema), sia);
			cia.Set(NCell.BorderThicknessProperty, new NMargins(0, 3, 3, 3));
			Padding(cia, new NMargins(12, 5, 9, 5));
			// A row with a single cell gets the border on all four sides.
			cia = GetRule(NCell.NCellSchema, IsOnlyChildState, CreateDescendantOfTypeContext(NRow.NRowSchema), sia);
			cia.Set(NCell.BorderThicknessProperty, new NMargins(3, 3, 3, 3), true);
			Padding(cia, new NMargins(9, 5, 12, 5));

			// Odd rows keep their light grey fill and even rows stay white, whether or not they
			// also carry the selected user class.
			cri = GetRule(NCell.NCellSchema, CreateDescendantOfUserClassContext("TableListOddRow"), CreateUserClassContext("TableListSelectedRow"));
			cri.Set(NCell.BackgroundFillProperty, new NColorFill(ThemeColors.LightestGrey), true);

			cri = GetRule(NCell.NCellSchema, CreateDescendantOfUserClassContext("TableListOddRow"));
			cri.Set(NCell.BackgroundFillProperty, new NColorFill(ThemeColors.LightestGrey), true);

			cri = GetRule(NCell.NCellSchema, CreateDescendantOfUserClassContext("TableListEvenRow"), CreateUserClassContext("TableListSelectedRow"));
			cri.Set(NCell.BackgroundFillProperty, new NColorFill(NColor.White), true);

			cri = GetRule(NCell.NCellSchema, CreateDescendantOfUserClassContext("TableListEvenRow"));
			cri.Set(NCell.BackgroundFillProperty, new NColorFill(NColor.White), true);

			// Rows tagged "TableListSelectedRow" get the same top and bottom band as the current
			// row, with padding trimmed by the border width.
			cri = GetRule(NCell.NCellSchema, CreateDescendantOfUserClassContext("TableListSelectedRow"));
			cri.Set(NCell.BorderProperty, NBorder.CreateFilledBorder(ThemeColors.Primary), true);
			cri.Set(NCell.BorderThicknessProperty, new NMargins(0, 3, 0, 3));
			Padding(cri, new NMargins(12, 5));

			// Cells in rows tagged "TableListDisabledRow" get a gray fill.
			cri = GetRule(NCell.NCellSchema, CreateDescendantOfUserClassContext("TableListDisabledRow"));
			cri.Set(NCell.BackgroundFillProperty, new NColorFill(NColor.Gray), true);

			// First and last cells of a selected row close the band on their outer edge, as for
			// the current row.
			cia = GetRule(NCell.NCellSchema, IsFirstChildState, CreateDescendantOfUserClassContext("TableListSelectedRow"));
			cia.Set(NCell.BorderThicknessProperty, new NMargins(3, 3, 0, 3));
			Padding(cia, new NMargins(9, 5, 12, 5));
			cia = GetRule(NCell.NCellSchema, IsLastChildState, CreateDescendantOfUserClassContext("TableListSelectedRow"));
			cia.Set(NCell.BorderThicknessProperty, new NMargins(0, 3, 3, 3));
			Padding(cia, new NMargins(12, 5, 9, 5));
			cia = GetRule(NCell.NCellSchema, CreateDescendantOfTypeContext(NRow.NRowSchema), sia);
			TextFill(cia, NColor.Black);

			CreateChildOfTypeContext(CIconButton.CIconButtonSchema);

			// The frozen-columns splitter draws with a transparent background.
			GetRule(NFrozenColumnsSplitter.NFrozenColumnsSplitterSchema).Set(NBoxElement.BackgroundFillProperty, new NColorFill(NColor.Transparent));

			// Symbol buttons inside column headers show no background or border while hovered.
			NThemeRule rule = GetRule(NSymbolButton.NSymbolButtonSchema, IsMouseOverState, CreateDescendantOfTypeContext(NColumnHeader.NColumnHeaderSchema));
			rule.Set(NBoxElement.BackgroundFillProperty, new NColorFill(NColor.Transparent), true);
			rule.Set(NBoxElement.BorderProperty, new NBorder(), true);
		}
	}
}
