/*
 * Shows the progress of one video export, identified by its export ID, and reports how it ended.
 * The constructor sets the localized "currently exporting" text, then listens to the export
 * service for that ID. The first status update it receives replaces the text with a success or
 * error message and marks the export completed. The cancel command asks the same service to cancel
 * that ID and closes the window.
 */
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows.Input;
using Indeed.Services;
using Renvenor.Entrapass.Business.Video.Export;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Contexts;
using Renvenor.Entrapass.Framework.Enums;
using Renvenor.Entrapass.Framework.Resources;

namespace Renvenor.Entrapass.ViewModels.Operation.Video
{
    public class VideoExportProgressViewModel : ChildWindowViewModelBase
    {
        /// <summary>
        /// Export ID given to the constructor. It picks which status stream to watch and which
        /// export a cancel applies to.
        /// </summary>
        private int _exportID;
        public VideoExportProgressViewModel(int exportID, string path)
        {
            _exportID = exportID;
            PlaybackExportPath = path;
            // Shown until the first status update arrives. Wait() resolves the localized lookup to
            // a string before the subscription below is made.
            ExportStatusDescription =
                ResourceExtensions.GetResourceAsync("VideoExportProgressWindow", "ExportStatus", "CurrentlyExporting", LanguageContext.Instance.Current).Wait();
            // Only the first ECM_EXPORT_STATUS_UPDATE for this export is used: Take(1) ends the
            // subscription after it, so later updates leave the text unchanged. DisposeWith ties
            // the subscription to Disposable, so it ends with this view model if no update has
            // arrived.
            ServiceProvider.Instance.Resolve<IExportService<CreateExportRequest, VideoExportStatus>>()
                .ObserveExportStatus(exportID)
                .Where(status => status.MessageID == MessageID.ECM_EXPORT_STATUS_UPDATE)
                .Take(1)
                .Subscribe(status => ExportStatusDescription = HandleExportStatus(status))
                .DisposeWith(Disposable);
        }

        public bool IsExportCompleted
        {
            get { return GetValue<bool>(() => IsExportCompleted); }
            set { SetValue(() => IsExportCompleted, value); }
        }

        public string ExportStatusDescription
        {
            get { return GetValue<string>(() => ExportStatusDescription); }
            set { SetValue(() => ExportStatusDescription, value); }
        }

        public string PlaybackExportPath
        {
            get
            {
                return GetValue<string>(() => PlaybackExportPath);
            }
            set
            {
                SetValue(() => PlaybackExportPath, value);
            }
        }

        public ICommand CancelExport
        {
            get
            {
                return CommandProvider.Get(
                    "CancelExport",
                    builder => builder
                        .Execute(() =>
                        {
                            ServiceProvider.Instance.Resolve<IExportService<CreateExportRequest, VideoExportStatus>>()
                                .CancelExport(_exportID);
                            // The window result reported for a cancel is WindowResult.No, with
                            // null data. It is sent after the cancel request has been issued.
                            Close(new WindowResultArgs(null, WindowResult.No));
                        })
                );

            }
        }
        /// <summary>
        /// Marks the export completed for every update it handles, whether it succeeded or not. An
        /// Info of 0 selects the success text; any other value, for example 3, selects the error
        /// text.
        /// </summary>
        private string HandleExportStatus(VideoExportStatus status)
        {
            IsExportCompleted = true;
            if (status.MessageID == MessageID.ECM_EXPORT_STATUS_UPDATE
                && status.Info == 0)
            {
                return ResourceExtensions.GetResourceAsync("VideoExportProgressWindow", "ExportStatus", "ExportSuccess",
                    LanguageContext.Instance.Current).Wait();
            }
            return ResourceExtensions.GetResourceAsync("VideoExportProgressWindow", "ExportStatus", "ExportError",
                LanguageContext.Instance.Current).Wait();
        }
    }
}
