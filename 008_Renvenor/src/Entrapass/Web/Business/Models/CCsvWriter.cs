/*
 * Writes a sequence of ModelBase-derived models as CSV through CsvHelper's CsvWriter, optionally
 * preceded by a header, and raises an event after the header, after each row and at the end.
 * RegisterMap should be called before Write so that the registered class map shapes the header and
 * rows.
 */
using System;
using System.Collections.Generic;
using CsvHelper;
using CsvHelper.Configuration;
using System.Threading.Tasks;
using System.Threading;
using System.IO;

namespace Renvenor.Entrapass.Web.Business.Models
{
    public class CCsvWriter<TModel> : CsvWriter where TModel : ModelBase
    {
        private TextWriter writer;

        public CCsvWriter(TextWriter writer) : base(writer)
        {
            this.writer = writer;
        }

        public event EventHandler<TModel> RowWritten;
        public event EventHandler HeaderWritten;
        public event EventHandler WriteFinished;

        public bool IncludeHeader { get; set; }

        public void RegisterMap<TMap>()
            where TMap : ClassMap<TModel>
        {
            this.Configuration.RegisterClassMap<TMap>();
        }

        public async Task Write(IEnumerable<TModel> list, CancellationToken cancellationToken)
        {
            if (IncludeHeader)
            {
                WriteHeader<TModel>();
                HeaderWritten?.Invoke(this, null);

                NextRecord();

                cancellationToken.ThrowIfCancellationRequested();
            }

            foreach (var model in list)
            {
                WriteRecord(model);
                RowWritten?.Invoke(this, model);
                await NextRecordAsync();
                // Cancellation is checked after each row is ended, so a cancelled write throws
                // before the dispose and WriteFinished below are reached.
                cancellationToken.ThrowIfCancellationRequested();
            }

            // Disposes the TextWriter handed to the constructor, so the instance cannot write
            // again afterwards.
            writer.Dispose();

            WriteFinished?.Invoke(this, null);
        }
    }
}
