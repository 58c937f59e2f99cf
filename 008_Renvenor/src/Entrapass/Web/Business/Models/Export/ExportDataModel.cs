using System.Collections.Generic;

namespace Renvenor.Entrapass.Web.Business.Models.Export
{
    /// <summary>
    /// One exported table: the column titles and a row of cells per line, in the same order.
    /// </summary>
    public class ExportDataModel
    {
        public IEnumerable<string> Header { get; set; }

        public IEnumerable<IEnumerable<object>> Body { get; set; }
    }
}
