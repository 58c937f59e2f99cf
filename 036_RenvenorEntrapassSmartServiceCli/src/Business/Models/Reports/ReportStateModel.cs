/*
 * Holds a report's state, name and item number on top of DataComponentModel.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Reports
{
    public class ReportStateModel : DataComponentModel
    {
        /// <summary>
        /// ReportStates has no members, so this property holds either null or an unnamed number.
        /// </summary>
        public ReportStates? ReportState { get => GetProperty<ReportStates?>(); set => SetProperty(value); }

        public string ReportName { get => GetProperty<string>(); set => SetProperty(value); }

        public int? ReportItem { get => GetProperty<int?>(); set => SetProperty(value); }
    }
}
