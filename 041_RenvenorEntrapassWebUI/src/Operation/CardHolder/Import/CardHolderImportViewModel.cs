using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Nevron.Nov.IO;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.Business.Models;
using Renvenor.Entrapass.Web.UI.Operation.CardHolder.CsvModel;
using Renvenor.Entrapass.Web.UI.Operation.CardHolder.Export.CsvModelMap;
using Renvenor.Entrapass.Web.UI.Operation.CardHolder.Import.FileValidation;
using Renvenor.Entrapass.Web.UI.Operation.CardHolder.Import.SelectFilePage;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder.Import
{
    /// <summary>
    /// The view model of the card holder import wizard: reads and checks the CSV file (rows mapped
    /// by CsvCardModelMap, each checked by CardHolderModelValidator), pairs the chosen photos with
    /// the rows' picture names, then adds ("+") or deletes ("-") each valid card holder on the server.
    /// </summary>
    public class CardHolderImportViewModel : ViewModelBase
    {
        private readonly Dictionary<string, NFile> photos = new Dictionary<string, NFile>(StringComparer.InvariantCultureIgnoreCase);

        public event EventHandler ImportFinished;

        public bool IsValid
        {
            get => GetProperty<bool>();
            set => SetProperty(value);
        }

        public string ErrorText
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public double ProgressBarValue
        {
            get => GetProperty<double>();
            set => SetProperty(value);
        }

        public string ProgressBarValueText
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string ProgressBarText
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        /// <summary>The rows read from the file.</summary>
        public List<CsvCardModel> CardModelList { get; private set; } = new List<CsvCardModel>();

        /// <summary>The rows sent to the server, with their result.</summary>
        public List<CsvCardModel> CardHolderImportList { get; private set; } = new List<CsvCardModel>();

        public List<SelectPhotoDataSourceModel> SelectPhotoDataSource { get; set; } = new List<SelectPhotoDataSourceModel>();

        /// <summary>
        /// Reads every row of the file; the file is valid when it has rows and each row passes the
        /// validator. A file that CsvHelper cannot read throws to the caller.
        /// </summary>
        public async Task ValidateCSV(string path)
        {
            var validator = new CardHolderModelValidator();
            var rows = new List<CsvCardModel>();
            using (var reader = new CCsvReader<CsvCardModel>(new StreamReader(path), validator))
            {
                reader.Configuration.RegisterClassMap<CsvCardModelMap>();
                // Columns are read by position; the export's header row is skipped below.
                reader.Configuration.HasHeaderRecord = false;
                reader.Configuration.MissingFieldFound = null;
                while (await reader.ReadAsync())
                {
                    if (reader.Context.Row == 1 && reader.GetField(0)?.Trim('"') is string first && first != "+" && first != "-")
                    {
                        // The header row that the export writes.
                        continue;
                    }

                    var row = reader.GetRecord<CsvCardModel>();
                    row.Status = validator.Validate(row).IsValid ? SR.Ok : SR.Error;
                    row.StatusWidget = new NLabel(row.Status);
                    rows.Add(row);
                }
            }

            CardModelList = rows;
            IsValid = rows.Count > 0 && rows.All(r => r.Status == SR.Ok);
            ErrorText = IsValid ? string.Empty : Path.GetFileName(path) + "\n" + SR.InvalidCSVFile;
        }

        /// <summary>
        /// One row per chosen photo; a photo is Ok when a row of the file names it as its picture.
        /// </summary>
        public void ValidatePhotos(NFile[] files)
        {
            foreach (var file in files)
            {
                var card = CardModelList.FirstOrDefault(c => string.Equals(c.UserPicture, file.Name, StringComparison.InvariantCultureIgnoreCase));
                var status = card != null ? SR.Ok : SR.Error;
                photos[file.Name] = file;
                SelectPhotoDataSource.Add(new SelectPhotoDataSourceModel
                {
                    Status = status,
                    StatusWidget = new NLabel(status),
                    CardHolderPhoto = card?.UserPicture,
                    PhotoFileName = file.Name
                });
            }
        }

        /// <summary>
        /// Sends the valid rows in file order: "+" adds the card holder (with its photo when one was
        /// chosen and kept), "-" deletes the card holder of the row's id.
        /// </summary>
        public async Task Import(CancellationToken cancellationToken)
        {
            var rows = CardModelList.Where(c => c.Status == SR.Ok).ToList();
            CardHolderImportList = new List<CsvCardModel>();
            int done = 0;
            ProgressBarValue = 0;
            foreach (var row in rows)
            {
                cancellationToken.ThrowIfCancellationRequested();
                ProgressBarText = SR.ImportProgressMessage;
                bool result;
                if (row.TransactionCode == "+")
                {
                    result = await ApplicationContext.CardholderService.AddAsync(row.Model, cancellationToken);
                    if (result && row.SavePicture && row.UserPicture != null && photos.TryGetValue(row.UserPicture, out NFile photo))
                    {
                        using (var stream = photo.OpenRead())
                        {
                            result = await ApplicationContext.CardholderService.SetPictureAsync(row.Model.Id, stream, Path.GetExtension(photo.Name).TrimStart('.'), cancellationToken);
                        }
                    }
                }
                else
                {
                    result = row.Model.Id > 0 && await ApplicationContext.CardholderService.DeleteCardAsync(row.Model.Id, cancellationToken);
                }

                row.Status = result ? SR.Ok : SR.Error;
                row.StatusWidget = new NLabel(row.Status);
                CardHolderImportList.Add(row);
                done++;
                ProgressBarValue = done * 100.0 / rows.Count;
                ProgressBarValueText = $"{done} / {rows.Count}";
            }

            ProgressBarValue = 100;
            ProgressBarValueText = $"{done} / {rows.Count}";
            ImportFinished?.Invoke(this, EventArgs.Empty);
        }
    }
}
