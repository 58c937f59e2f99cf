using System.Collections.Generic;

namespace Renvenor.Entrapass.Web.Business.Models.Export
{
    /// <summary>
    /// One part of an export, made of one or more tables.
    /// </summary>
    public class ExportContentModel
    {
        public IEnumerable<ExportDataModel> ExportDataModels { get; set; }
    }
}
