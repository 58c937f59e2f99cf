using System;

namespace Renvenor.Entrapass.Views.Operation.Reports
{
    /// <summary>
    /// A column of a report's table: its header, the text it shows for an item and its share of the
    /// table's width.
    /// </summary>
    public class ColumnConfiguration<T>
    {
        public string Header { get; set; }

        public Func<T, string> GetValueForItem { get; set; }

        public float WidthInPercent { get; set; }
    }
}
