/*
 * Loads a card's door access rows from the cardholder service and exports the loaded rows to PDF
 * or Excel. GetDoorAccessAsync turns service records into DoorAccessModel rows, and the caller
 * stores them in DoorAccessModelList. Both exports read that property, so it must be set before
 * either runs. Both exports write the same four columns in the same order as the table.
 */
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.Web.Business.Models;
using Renvenor.Entrapass.Web.Business.Models.Export;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder
{
    public class DoorAccessViewModel : ViewModelBase
    {
        public IEnumerable<DoorAccessModel> DoorAccessModelList { get; set; }

        public async Task<IEnumerable<DoorAccessModel>> GetDoorAccessAsync(int cardId, CancellationToken cancellationToken)
        {
            var cardDoorAccess = await ApplicationContext.CardholderService.GetDoorAccessAsync(cardId, cancellationToken);
            IList<DoorAccessModel> doorAccessModels = new List<DoorAccessModel>();

            foreach (var doorAccess in cardDoorAccess)
            {
                // A null DeniedSchedule becomes 0, which DoorAccessModel shows as the access
                // label. For example, null gives 0, which gives SR.Access, while 1 shows deny and
                // 2 shows expired.
                doorAccessModels.Add(new DoorAccessModel(doorAccess.DoorDescription, doorAccess.ScheduleDescription, doorAccess.DataDescription, doorAccess.DeniedSchedule.GetValueOrDefault()));
            }
            // An empty service result gives an empty list, so the table and the exports have no
            // rows.
            return doorAccessModels;
        }

        /// <summary>
        /// Builds an export tree: one content model holding one data model, with a header and one
        /// body row per entry. The logo is the operator panel's company logo, re-encoded as JPEG
        /// bytes.
        /// </summary>
        public async void ExportPDF(string path, string title)
        {
            ExportModel exportToPdfControllerModel = new ExportModel
            {
                Title = title,
                Logo = ApplicationContext.Current.OperatorDockPanelViewModel.CompanyLogo.ImageSource.GetEncodedData(
                    Nevron.Nov.Graphics.NImageFormat.Jpeg,
                    new Nevron.Nov.Graphics.NJpegEncoderSettings()).Data,
                Path = path
            };

            ExportDataModel exportDataControllerModel = new ExportDataModel();
            exportDataControllerModel.Header = new List<string>
            {
                SR.GatewayOrSite,
                SR.Door,
                SR.Schedule,
                SR.Access
            };
            IList<IEnumerable<object>> list = new List<IEnumerable<object>>();
            // Body points at the same list object, so rows added below still appear in the export.
            exportDataControllerModel.Body = list;

            foreach ( var doorAccess in DoorAccessModelList)
            {
                list.Add(new List<object>
                {
                    doorAccess.DataDescription,
                    doorAccess.DoorDescription,
                    doorAccess.ScheduleDescription,
                    doorAccess.Access,
                });
            }

            ExportContentModel exportContentControllerModel = new ExportContentModel();

            exportContentControllerModel.ExportDataModels = new List<ExportDataModel>
            {
                exportDataControllerModel
            };

            exportToPdfControllerModel.ExportContentModels = new List<ExportContentModel>
            {
                exportContentControllerModel
            };

            // The flag keeps the success message from showing after a failure. Any exception from
            // ExportToPDF shows the error window instead.
            bool hadException = false;
            try
            {
                ApplicationContext.Current.ImportExportService.ExportToPDF(exportToPdfControllerModel, false);
            }
            catch
            {
                hadException = true;
                ApplicationContext.Current.WindowManager.ShowError(
                    SR.Error,
                    SR.PdfErrorWindows);
            }

            if (!hadException)
            {
                ApplicationContext.Current.WindowManager.ShowOk(
                    SR.Completed,
                    SR.PdfSuccess);
            }
        }
        /// <summary>
        /// The rows are built as string lists rather than object lists. This method shows no
        /// messages and has no catch, so exceptions from ExportToExcel reach the caller.
        /// </summary>
        public void ExportExcel(string path, CancellationToken cancellationToken)
        {
            List<string> titles = new List<string>()
            {
                SR.GatewayOrSite,
                SR.Door,
                SR.Schedule,
                SR.Access
            };

            var data = new List<ICollection<string>>();

            // Each row's cells follow the order of titles.
            DoorAccessModelList.ForEach(q => data.Add(new List<string>()
            {
                q.DataDescription,
                q.DoorDescription,
                q.ScheduleDescription,
                q.Access
            }));

            ApplicationContext.Current.ImportExportService.ExportToExcel(path, data, titles);
        }
    }
}
