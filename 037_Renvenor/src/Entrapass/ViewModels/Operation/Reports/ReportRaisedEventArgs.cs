/*
 * Carries a report's numeric id and its event records to handlers of a report event; both are
 * fixed in the constructor and exposed read-only.
 */
using System;
using System.Collections.Generic;
using Renvenor.Entrapass.Business.Models;

namespace Renvenor.Entrapass.ViewModels.Operation.Reports
{
  public class ReportRaisedEventArgs : EventArgs
  {
    private readonly int reportId;
    private readonly ICollection<EventInfo> reportData;

    public ReportRaisedEventArgs(int reportId, ICollection<EventInfo> reportData)
    {
      this.reportId = reportId;
      // The collection reference is stored as given, not copied.
      this.reportData = reportData;
    }

    public int ReportId
    {
      get { return reportId; }
    }

    public ICollection<EventInfo> ReportData
    {
      get { return reportData; }
    }
  }
}
