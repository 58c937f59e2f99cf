/*
 * Adds an optional FluentValidation validator to CsvHelper's CsvReader. Validate(path) insists on
 * a validator, opens the file at path into the reader field, and calls the private Validate, which
 * disposes that reader.
 */
using System;
using System.IO;
using CsvHelper;
using FluentValidation;
using FluentValidation.Results;

namespace Renvenor.Entrapass.Web.Business.Models
{
    public class CCsvReader<Tmodel> : CsvReader
    {
        private AbstractValidator<Tmodel> validator;
        private TextReader reader;

        public CCsvReader(TextReader reader, AbstractValidator<Tmodel> validator = null)
            : base(reader)
        {
            this.reader = reader;
            this.validator = validator;
        }

        public event EventHandler RecordValidated;
        public event EventHandler RecordRead;

        public void Validate(string path)
        {
            if (validator == null)
            {
                throw new FluentValidation.ValidationException("Validator not set");
            }
            // Only the field changes here; the base CsvReader keeps the TextReader given to the
            // constructor.
            this.reader = new StreamReader(path);
            Validate();
        }

        void Validate()
        {
            reader.Dispose();
        }
    }
}
