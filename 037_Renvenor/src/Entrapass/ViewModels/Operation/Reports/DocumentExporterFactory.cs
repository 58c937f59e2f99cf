/*
 * Picks an exporter builder by export format from a map supplied at construction and calls it with
 * the optional output stream. The constructor rejects a null map or one without a Default entry,
 * and that check is what lets CreateDocumentExporter fall back to the Default builder for any
 * format that has no entry of its own.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Renvenor.Entrapass.ViewModels.Operation.Reports
{
    public class DocumentExporterFactory : IDocumentExporterFactory
    {
        private readonly IDictionary<RenvenorExportFormat, Func<Stream, IDocumentExporter>> factoriesMap;

        public DocumentExporterFactory(IDictionary<RenvenorExportFormat, Func<Stream, IDocumentExporter>> factoriesMap)
        {
            if (factoriesMap == null)
            {
                throw new ArgumentNullException("factoriesMap");
            }

            if (!factoriesMap.ContainsKey(RenvenorExportFormat.Default))
            {
                throw new ArgumentException("The factories map should contain at least a factory for the default format");
            }

            // The map is kept by reference rather than copied, so later changes the caller makes
            // to it are seen here.
            this.factoriesMap = factoriesMap;
        }

        #region Implementation of IDocumentExporterFactory

        public IDocumentExporter CreateDocumentExporter(RenvenorExportFormat format, Stream outputStream = null)
        {
            Func<Stream, IDocumentExporter> exporter;
            if (this.factoriesMap.ContainsKey(format))
            {
                exporter = this.factoriesMap[format];
            }
            else
            {
                exporter = this.factoriesMap[RenvenorExportFormat.Default];
            }

            return exporter(outputStream);
        }

        #endregion
    }
}
