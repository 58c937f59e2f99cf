/*
 * Shows one schedule as a grid, with one row per time interval and a check icon under each weekday
 * or holiday column where that interval is active. The table and its 12 header columns are built
 * first. Its body and header are then handed to a ScheduleViewModel, either a new one or one
 * passed in by the caller. LoadTable fetches the schedule through the view model, rebuilds the
 * rows and then styles the header column groups. The styles for the window view are used only when
 * the view model was supplied.
 */
using System.Threading;
using System.Threading.Tasks;
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Controls.ScheduleControl
{
    public class ScheduleTableControl : ControlBase
    {
        private ScheduleViewModel viewModel;
        private bool isWindowView = false;
        private CTable table;

        public ScheduleTableControl()
        {
            this.InitializeComponents();
            this.viewModel = new ScheduleViewModel
            {
                TableBody = table.Body,
                TableHeader = table.Header,
            };
        }

        /// <summary>
        /// Marks the control as the window view, which selects the "ScheduleWindow" header styles
        /// in LoadTable.
        /// </summary>
        public ScheduleTableControl(ScheduleViewModel viewModel)
        {
            this.InitializeComponents();
            this.viewModel = viewModel;
            this.viewModel.TableBody = table.Body;
            this.viewModel.TableHeader = table.Header;
            this.isWindowView = true;
        }

        public ScheduleModel Schedule => viewModel.ScheduleModel;

        public override NWidget GetWidget()
        {
            return this.table;
        }

        /// <summary>
        /// The fetch completes before the body is cleared, so the old rows stay shown while the
        /// request is running. Each row is a "start - end" label formatted as hh:mm, for example
        /// "08:00 - 17:30", followed by 11 cells that hold an icon or null.
        /// </summary>
        public async Task LoadTable(int scheduleModelId, CancellationToken cancellationToken)
        {
            await viewModel.GetAsync(scheduleModelId, cancellationToken);
            table.Body.Clear();

            var timeConverter = new TimeSpanToStringHHMMConverter("hh\\:mm");
            foreach (var interval in viewModel.ScheduleModel.Intervals)
            {
                var label = new NLabel(timeConverter.ConvertTo(null, null, interval.StartTime, typeof(string))?.ToString()
                                       + " - " +
                                       timeConverter.ConvertTo(null, null, interval.EndTime, typeof(string))?.ToString());

                table.Body.Add(label,
                    interval.Monday ? CreateOkIcon() : null,
                    interval.Tuesday ? CreateOkIcon() : null,
                    interval.Wednesday ? CreateOkIcon() : null,
                    interval.Thursday ? CreateOkIcon() : null,
                    interval.Friday ? CreateOkIcon() : null,
                    interval.Saturday ? CreateOkIcon() : null,
                    interval.Sunday ? CreateOkIcon() : null,
                    interval.Holiday1 ? CreateOkIcon() : null,
                    interval.Holiday2 ? CreateOkIcon() : null,
                    interval.Holiday3 ? CreateOkIcon() : null,
                    interval.Holiday4 ? CreateOkIcon() : null);
            }

            // Header columns 1–5 are Monday to Friday, 6–7 are Saturday and Sunday, and 8–11 are
            // the four holidays. Column 0, the interval, is not styled here.
            viewModel.TableHeaderTheme(1, 5, isWindowView ? "ScheduleWindowTableFirstCellSection" : "ScheduleMainTableFirstCellSection");
            viewModel.TableHeaderTheme(6, 7, isWindowView ? "ScheduleWindowTableSecondCellSection" : "ScheduleMainTableSecondCellSection");
            viewModel.TableHeaderTheme(8, 11, isWindowView ? "ScheduleWindowTableThirdCellSection" : "ScheduleMainTableThirdCellSection");
        }

        private void InitializeComponents()
        {
            this.table = new CTable
            {
                UserClass = "TableBorders"
            };

            // The table's maximum height is bound to its parent's height through a formula.
            this.table.SetFx("MaxHeight", "$Parent.Height");

            this.table.Header.UserClass = "ScheduleWindowTableHeader";
            // Day names are cut to their first three characters, so each localized name must have
            // at least three characters or Substring throws.
            this.table.Header.Add(

                SR.Interval,
                SR.Monday.Substring(0, 3),
                SR.Tuesday.Substring(0, 3),
                SR.Wednesday.Substring(0, 3),
                SR.Thursday.Substring(0, 3),
                SR.Friday.Substring(0, 3),
                SR.Saturday.Substring(0, 3),
                SR.Sunday.Substring(0, 3),
                SR.Hol1,
                SR.Hol2,
                SR.Hol3,
                SR.Hol4);

            this.table.Body.UserClass = "ScheduleWindowTableBody";
        }

        private CImageBox CreateOkIcon()
        {
            // A fixed 18×18 preferred and minimum size keeps the icon cells the same size.
            var size = new NSize(18d, 18d);
            var icon = new CImageBox(Resources.CResources.Image_Various_ok_normal_small_png)
            {
                PreferredSize = size,
                MinSize = size
            };

            return icon;
        }
    }
}
