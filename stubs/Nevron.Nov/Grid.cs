// Stand-in for the Nevron Open Vision library (Nevron.Nov.Grid): the table grid view, its grid, columns,
// rows, cells and column formats. Plain: data source rows and columns are kept; nothing is drawn.
using System;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;

namespace Nevron.Nov.Grid
{
    public class NTableGrid : NWidget
    {
        public static readonly NSchema NTableGridSchema = NSchema.Create(typeof(NTableGrid), NWidgetSchema);
    }

    public class NTableGridView : NWidget
    {
        public static readonly NSchema NTableGridViewSchema = NSchema.Create(typeof(NTableGridView), NWidgetSchema);

        public NTableGridView()
        {
            Grid = new NTableGrid();
            AppendChild(Grid);
        }

        public NTableGrid Grid { get; }

        protected virtual NRectangle GetInnerAdornersArea(NRectangle contentArea) => contentArea;
    }
}
