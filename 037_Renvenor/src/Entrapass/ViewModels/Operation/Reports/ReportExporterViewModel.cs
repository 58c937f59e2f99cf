/*
 * Exposes print and export commands for a report. Each command sets IsBusy, passes the current
 * ExportDocumentContext to the export manager resolved from the service provider, then tries to
 * reactivate the report window, found by matching its content's DataContext against the view model
 * given to the constructor.
 */
using System.Linq;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Input;
using Indeed.Services;
using Renvenor.Entrapass.Framework.Extensions;
using Indeed.Utils;

namespace Renvenor.Entrapass.ViewModels.Operation.Reports
{
    public class ReportExporterViewModel : ViewModelBase
    {
        private readonly IExportManager exportManager;
        /// <summary>
        /// Matched against each window's content DataContext to find the report window; null makes
        /// BringWindowToFront return at once.
        /// </summary>
        private Indeed.ViewModels.ViewModelBase reportDataContext;

        #region Properties and Observable properties
        public IExportDocumentContext ExportDocumentContext
        {
            get { return GetValue(() => ExportDocumentContext, (IExportDocumentContext)null); }
            set { SetValue(() => ExportDocumentContext, value); }
        }
        /// <summary>
        /// Defaults to true; ReportResultViewModelBase.Init overwrites it with the parent report's
        /// setting.
        /// </summary>
        public bool IsPrintButtonEnabled
        {
            get { return GetValue(() => IsPrintButtonEnabled, true); }
            set { SetValue(() => IsPrintButtonEnabled, value); }
        }
        public bool IsExportToPdfButtonAvailable
        {
            get { return GetValue(() => IsExportToPdfButtonAvailable, true); }
            set { SetValue(() => IsExportToPdfButtonAvailable, value); }
        }
        #endregion

        public ReportExporterViewModel(Indeed.ViewModels.ViewModelBase reportDataContext)
        {
            exportManager = ServiceProvider.Instance.Resolve<IExportManager>();
            this.reportDataContext = reportDataContext;
        }

        public ICommand Print
        {
            get
            {
                // Only Print routes its work through DispatcherHelper.SafeDispatch; both Print and
                // ExportPDFCommand pass an always-true CanExecute observable, so they never
                // disable themselves.
                var cmd = CommandProvider.Get("Print", builder => builder.Execute(() =>
                {
                    DispatcherHelper.SafeDispatch(() =>
                    {
                        IsBusy = true;
                        exportManager.PrintGridView(ExportDocumentContext);
                        BringWindowToFront();
                    });
                }).CanExecute(Observable.Return(true)));

                return cmd;
            }
        }

        public ICommand ExportPDFCommand
        {
            get
            {
                var cmd = CommandProvider.Get("ExportPDFCommand", builder => builder.Execute(() =>
                {
                    IsBusy = true;
                    exportManager.ExportPDF(ExportDocumentContext);
                    BringWindowToFront();
                }).CanExecute(Observable.Return(true)));

                return cmd;
            }
        }

        public ICommand ExportExcelCommand
        {
            get
            {
                // Uses the overload that takes only an action, with no CanExecute observable.
                var cmd = CommandProvider.Get("ExportExcelCommand", () =>
                {
                    IsBusy = true;
                    exportManager.ExportToExcel(ExportDocumentContext);
                    BringWindowToFront();
                });

                return cmd;
            }
        }

        public ICommand ExportCsvCommand
        {
            get
            {
                var cmd = CommandProvider.Get("ExportCsvCommand", () =>
                {
                    IsBusy = true;
                    exportManager.ExportToCsv(ExportDocumentContext);
                    BringWindowToFront();
                });

                return cmd;
            }
        }
        private void BringWindowToFront()
        {
            if (reportDataContext==null)
                return;

            // Takes the first window whose content DataContext is the same object by reference;
            // each window's Content is cast to FrameworkElement.
            Window reportWindow = Application.Current.Windows.Cast<Window>().FirstOrDefault(w => ((FrameworkElement)w.Content).DataContext == reportDataContext);

            // Nothing happens when no open window matches, for example after the report window has
            // been closed.
            if (reportWindow==null) return;

            reportWindow.Activate();
            reportWindow.SetForegroundWindow();            
        }
    }    
}
