/*
 * Holds the state and queries behind the custom report wizard, extending ReportViewModel. Choosing
 * a report through ReportItemSelection copies its Id into ReportOptions and into the operator's
 * default site, and toggles the panels and the Next button. ExecuteReportQueryAsync either fetches
 * a report id from ReportService, registers it in the shared ReportItemList and loads its events
 * for local display, or emails the report. StopReport is set when the local path is cancelled or a
 * step returns false, and the view reads it to decide whether to advance.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Nevron.Nov.Grid;
using Nevron.Nov.UI;
using Nevron.Nov.UI.Controls;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Reports;
using Renvenor.Entrapass.Web.UI.Helpers;
using Renvenor.Entrapass.Web.UI.Resources;
using TableListColumnBuilder = Renvenor.Entrapass.Web.UI.Controls.TableListView.TableListColumnBuilder<Renvenor.Entrapass.Web.UI.Operation.Report.ReportFieldModel>;

namespace Renvenor.Entrapass.Web.UI.Operation.Report.CustomReport
{
  public class CustomReportViewModel : ReportViewModel
  {
    /// <summary>
    /// Output defaults to local, and the right panel stays collapsed until a report is selected.
    /// </summary>
    public CustomReportViewModel()
    {
      this.ReportType = ReportType.CustomReport;
      this.ReportOptions = new ReportOptions();
      this.LocalOutput = true;
      this.RightControlPanelVisibility = ENVisibility.Collapsed;
    }

    /// <summary>
    /// The server's custom reports, as the report choice loaded them.
    /// </summary>
    public IEnumerable<ReportModel> CustomReportList { get; set; }

    /// <summary>
    /// Reads and writes the operator space's CustomReport.DefaultSite directly; this view model
    /// keeps no copy of it.
    /// </summary>
    public int DefaultSelection
    {
      get => this.ApplicationContext.OperatorSpace.CustomReport.DefaultSite;
      set => this.ApplicationContext.OperatorSpace.CustomReport.DefaultSite = value;
    }

    public ENVisibility RightControlPanelVisibility
    {
      get => this.GetProperty<ENVisibility>();
      set => this.SetProperty(value);
    }

    public ENVisibility IntervalPanelVisibility
    {
      get => this.GetProperty<ENVisibility>();
      set => this.SetProperty(value);
    }

    public ENVisibility PlaceHolderPanelVisibility
    {
      get => this.GetProperty<ENVisibility>();
      set => this.SetProperty(value);
    }

    public NListBoxSelection ReportItemSelection
    {
      get => this.GetProperty<NListBoxSelection>();
      // The selection is stored first. ReportOptions and DefaultSelection change only when the
      // first selected item's Tag is a ReportModel. An empty selection disables Next and shows the
      // placeholder. A model whose REPORTTYPE field is "1" collapses the interval panel. Any other
      // value, or no model at all, shows that panel.
      set
      {
        this.SetProperty(value);
        // Assumes a ReportModel tag when an item is selected. With no selection there is no model.
        var model = value.FirstSelected?.Tag as ReportModel;

        if (model != null)
        {
          ReportOptions.Id = model.Id;
          DefaultSelection = model.Id;
        }

        if (value.SelectedCount > 0)
        {
          // Next is not simply enabled; ValidateNextButtonState decides its state.
          ValidateNextButtonState();
          PlaceHolderPanelVisibility = ENVisibility.Collapsed;
          RightControlPanelVisibility = ENVisibility.Visible;
        }
        else
        {
          EnableNextButton = false;
          PlaceHolderPanelVisibility = ENVisibility.Visible;
          RightControlPanelVisibility = ENVisibility.Collapsed;
        }

        if (model != null && model.ExtendedFields["REPORTTYPE"] == "1")
        {
          IntervalPanelVisibility = ENVisibility.Collapsed;
        }
        else
        {
          IntervalPanelVisibility = ENVisibility.Visible;
        }
      }
    }

    public async Task<int> SendReportByMailAsync(ReportOptions model, CancellationToken cancellationToken)
    {
      return await ApplicationContext.Current.ReportService.SendReportByMailAsync(model, cancellationToken);
    }
    
    public async Task<int> GetReportMessageAsync(ReportOptions model, CancellationToken cancellationToken)
    {
      return await ApplicationContext.Current.ReportService.GetReportMessageAsync(model, cancellationToken);
    }

    /// <summary>
    /// The addresses are formatted for the API into ReportOptions.Email before sending. The count
    /// returned by the send is discarded.
    /// </summary>
    public async Task SendReportEmail(CancellationToken cancellationToken)
    {
      ReportOptions.Email =
					EmailStringFormatHelper.FormatEmailTextForAPI(EmailAddresses).ToString();
      await SendReportByMailAsync(ReportOptions, cancellationToken);
    }

    /// <summary>
    /// Stores the returned id in ReportId and adds an empty event list under that key unless the id
    /// is already present, in which case the existing list is reused. Cancellation sets StopReport
    /// and returns false; other exceptions propagate.
    /// </summary>
    public async Task<bool> GetReportMessageAsync(CancellationToken cancellationToken)
    {
      try
      {
        ReportId = await GetReportMessageAsync(ReportOptions, cancellationToken);
        if (!ApplicationContext.Current.EventsViewModel.ReportItemList.ContainsKey(ReportId))
        {
          ApplicationContext.Current.EventsViewModel.ReportItemList.Add(ReportId, new System.Collections.Generic.List<SmartService.Client.Business.Models.Events.EventInfoModel>());
        }
        return true;
      }
      catch (System.OperationCanceledException)
      {
        StopReport = true;
        return false;
      }
    }

    /// <summary>
    /// The four headers are set on both paths and match the columns in GetColumns. A cancellation
    /// is swallowed here. Any other exception re-enables Cancel and is rethrown so the view can
    /// show it and return to selection. The mail path disables Cancel once the mail has been sent.
    /// </summary>
    public override async Task ExecuteReportQueryAsync(CancellationToken cancellationToken)
    {
      try
      {
        this.ColumnsToShowList =
          new List<string>() { SR.Date, SR.Time, SR.Event, SR.Description };
        this.ResultHeaders = this.ColumnsToShowList;

        if (this.LocalOutput)
        {
          if (await GetReportMessageAsync(cancellationToken))
          {
            if (!await GetAllEventsAsync(cancellationToken))
            {
              StopReport = true;
              return;
            }
          }
          else
          {
            StopReport = true;
            return;
          }
        }
        else
        {
          await SendReportEmail(cancellationToken);
          await GetEventListAsync(cancellationToken);
          this.EnableCancelButton = false;
        }
      }
      catch (OperationCanceledException)
      {
      }
      catch
      {
        this.EnableCancelButton = true;
        throw;
      }
    }

    public override System.Action<TableListColumnBuilder> GetColumns()
    {
      return tableListColumnBuilder =>
      {
        // Only the date column is frozen to the left.
        tableListColumnBuilder.Create(c => c.ReportTableFieldModel.EventDate, SR.Date, true, ENColumnFreezeMode.Left, false);
        tableListColumnBuilder.Create(c => c.ReportTableFieldModel.EventTime, SR.Time, true);
        tableListColumnBuilder.Create(c => c.ReportTableFieldModel.EventText, SR.Event, true);
        tableListColumnBuilder.Create(c => c.ReportTableFieldModel.Description, SR.Description, true);
      };
    }
  }
}
