/*
 * Builds the column header for an access-level door table, rebuilding it from scratch on each
 * call. The layout depends on two view-model flags and the inherited ShowWarningSymbol check. The
 * first column is titled Access Level or Door Group, followed by Schedule, an optional FG column,
 * seven weekdays and four holidays.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models.AccessLevels;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.Web.UI.Configuration.AccessLevel;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Configuration.AccessLevel.TableControl
{
    public class AccessLevelDoorGroupTableControl : AccessLevelTableControl
    {
        /// <summary>
        /// This instance is created locally, so the layout depends on whatever defaults its
        /// ShowFloorGroup and DoorViewTable flags hold.
        /// </summary>
        AccessLevelTableViewModel viewModel = new AccessLevelTableViewModel();

        public AccessLevelDoorGroupTableControl(ENSelectionMode? selectionMode = null)
            : base(null, false)
        {
        }

        public override void CreateTableHeader()
        {
            // Clearing first makes repeated calls replace the header rather than append a second
            // set of columns.
            this.table.Header.Clear();
            if(viewModel.ShowFloorGroup)
            {
                if (ShowWarningSymbol())
                {
                    // The leading null adds an untitled first column, giving 15 columns here. Each
                    // day name is cut to its first three characters, so "Monday" becomes "Mon",
                    // and a localized name shorter than three characters makes Substring throw.
                    this.table.Header.Add(null, (viewModel.DoorViewTable ? SR.AccessLevel : SR.DoorGroup), SR.Schedule, SR.FG,
                        SR.Monday.Substring(0, 3), SR.Tuesday.Substring(0, 3), SR.Wednesday.Substring(0, 3), SR.Thursday.Substring(0, 3),
                        SR.Friday.Substring(0, 3), SR.Saturday.Substring(0, 3), SR.Sunday.Substring(0, 3),
                        SR.Hol1, SR.Hol2, SR.Hol3, SR.Hol4);
                }

                else
                {
                    // This is the floor-group layout without the extra column: name, schedule, FG,
                    // seven days and four holidays, 14 columns in all.
                    this.table.Header.Add((viewModel.DoorViewTable ? SR.AccessLevel : SR.DoorGroup), SR.Schedule, SR.FG,
                    SR.Monday.Substring(0, 3), SR.Tuesday.Substring(0, 3), SR.Wednesday.Substring(0, 3), SR.Thursday.Substring(0, 3),
                    SR.Friday.Substring(0, 3), SR.Saturday.Substring(0, 3), SR.Sunday.Substring(0, 3),
                    SR.Hol1, SR.Hol2, SR.Hol3, SR.Hol4);
                }
            }
            else
            {
                // Without FG there are 13 titled columns, plus the untitled one when the warning
                // symbol is shown.
                if (ShowWarningSymbol())
                {
                    this.table.Header.Add(null, (viewModel.DoorViewTable ? SR.AccessLevel : SR.DoorGroup), SR.Schedule,
                        SR.Monday.Substring(0, 3), SR.Tuesday.Substring(0, 3), SR.Wednesday.Substring(0, 3), SR.Thursday.Substring(0, 3),
                        SR.Friday.Substring(0, 3), SR.Saturday.Substring(0, 3), SR.Sunday.Substring(0, 3),
                        SR.Hol1, SR.Hol2, SR.Hol3, SR.Hol4);
                }

                else
                {
                    // This is the smallest layout, with 13 columns.
                    this.table.Header.Add((viewModel.DoorViewTable ? SR.AccessLevel : SR.DoorGroup), SR.Schedule, SR.Monday.Substring(0, 3), SR.Tuesday.Substring(0, 3), SR.Wednesday.Substring(0, 3), SR.Thursday.Substring(0, 3),
                        SR.Friday.Substring(0, 3), SR.Saturday.Substring(0, 3), SR.Sunday.Substring(0, 3),
                        SR.Hol1, SR.Hol2, SR.Hol3, SR.Hol4);
                }
            }
        }
    }
}
