/*
 * View model for the component report, which has two variants: doors by access level and doors by
 * card type. Setting ReportType derives three visibility flags that show or hide the matching
 * selection sections. ExecuteReportQueryAsync runs the query for the current variant and adds each
 * result twice, as a string row in ResultData and as a model in ReportResults, along with that
 * variant's headers. CheckReportTypeNextEnabled enables Next once at least one item of the variant
 * is checked, and GetColumns builds table columns that match the variant.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Reports;
using Renvenor.Entrapass.Web.UI.Controls.TableListView;
using Renvenor.Entrapass.Web.UI.Resources;
using Nevron.Nov.Grid;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Operation.Report.Component
{
    public class ComponentReportViewModel : ReportViewModel
    {
        #region Class Specific

        public ComponentReportViewModel()
        {
            // The plain ComponentReport type collapses all three sections, and both
            // ExecuteReportQueryAsync and CheckReportTypeNextEnabled do nothing for it until a
            // variant is chosen.
            ReportType = ReportType.ComponentReport;
            
        }

        #endregion

        #region Properties
        public override ReportType ReportType
        {
            get => GetProperty<ReportType>();
            set
            {
                SetProperty(value);
                // Example: ComponentReportBasedOnCardType makes ReportTypeVisibility Visible,
                // AccessLevelReportTypeVisibility Collapsed and CardTypeReportTypeVisibility
                // Visible.
                ReportTypeVisibility = value == ReportType.ComponentReport ? ENVisibility.Collapsed : ENVisibility.Visible;
                AccessLevelReportTypeVisibility = value == ReportType.ComponentReportBasedOnAccessLevel ? ENVisibility.Visible : ENVisibility.Collapsed;
                CardTypeReportTypeVisibility = value == ReportType.ComponentReportBasedOnCardType ? ENVisibility.Visible : ENVisibility.Collapsed;
            }
        }

        public ENVisibility ReportTypeVisibility { get => GetProperty<ENVisibility>(); set => SetProperty(value); }
        public ENVisibility AccessLevelReportTypeVisibility { get => GetProperty<ENVisibility>(); set => SetProperty(value); }
        public ENVisibility CardTypeReportTypeVisibility { get => GetProperty<ENVisibility>(); set => SetProperty(value); }

        #endregion

        #region Overrides

        public override async Task ExecuteReportQueryAsync(CancellationToken cancellationToken)
        {


            try
            {
                // Only the two variants are queried; any other type returns without adding rows or
                // headers.
                switch (ReportType)
                {
                    case ReportType.ComponentReportBasedOnAccessLevel:
                        await ExecuteComponentReportBasedOnAccessLevel(cancellationToken);
                        break;
                    case ReportType.ComponentReportBasedOnCardType:
                        await ExecuteComponentReportBasedOnCardType(cancellationToken);
                        break;
                }
            }
            catch (OperationCanceledException)
            {
            }

        }
        #endregion
        #region Query

        private async Task ExecuteComponentReportBasedOnAccessLevel(CancellationToken cancellationToken)
        {
            var accessLevels = GetAccessLevelsIds();
            var result = await ApplicationContext.Current.ReportService.GetDoorsByAccessLevelAsync(accessLevels, cancellationToken);
            // Each result goes into ResultData as strings in header order and into ReportResults
            // as a model for the table columns.
            foreach (DoorByAccessLevelModel doorByAccessLevel in result)
            {
                var rowData = new List<string>
                {
                    doorByAccessLevel.AccessLevelDescription,
                    doorByAccessLevel.DoorDescription,
                    doorByAccessLevel.ScheduleDescription
                };
                ResultData.Add(rowData);
                ReportResults.Add(new ReportFieldModel { DoorByAccessLevelModel = doorByAccessLevel });
            }

            ColumnsToShowList = new List<string>();
            // The headers are added after the rows, in the same order as the rowData fields:
            // access level, door, schedule.
            ResultHeaders.Add(SR.AccessLevel);
            ResultHeaders.Add(SR.Door);
            ResultHeaders.Add(SR.Schedule);
        }

        private async Task ExecuteComponentReportBasedOnCardType(CancellationToken cancellationToken)
        {
            var cardTypes = GetCardTypeIds();
            var result = await ApplicationContext.Current.ReportService.GetDoorsByCardTypeAsync(cardTypes, cancellationToken);
            foreach (DoorByCardTypeModel doorByCardType in result)
            {
                // Four fields, in the order of the headers added below: card type, card access
                // group, gateway site, door.
                var rowData = new List<string>
                {
                    doorByCardType.CardTypeDescription,
                    doorByCardType.CardAccessGroupDescription,
                    doorByCardType.GatewaySite,
                    doorByCardType.DoorDescription
                };
                ResultData.Add(rowData);
                ReportResults.Add(new ReportFieldModel { DoorByCardTypeModel = doorByCardType });
            }

            ResultHeaders.Add(SR.CardType);
            ResultHeaders.Add(SR.CardAccessGroup);
            ResultHeaders.Add(SR.GatewaySite);
            ResultHeaders.Add(SR.Door);
        }

        #endregion

        #region Define CheckReportTypeNextEnabled

        public override void CheckReportTypeNextEnabled()
        {
            switch (ReportType)
            {
                case ReportType.ComponentReportBasedOnAccessLevel:
                    // True when any site has any access level checked; for example {SiteA: {L1:
                    // false, L2: true}} enables Next, and all-false values disable it.
                    if (CheckedAccessLevelsBySites.Any(s => s.Value.Any(d => d.Value)))
                        EnableNextButton = true;
                    else
                        EnableNextButton = false;
                    break;
                case ReportType.ComponentReportBasedOnCardType:
                    // True when at least one card type is checked; for types other than the two
                    // variants EnableNextButton is left unchanged.
                    if (CheckedCardTypes.Any(c => c.Value))
                        EnableNextButton = true;
                    else
                        EnableNextButton = false;
                    break;
            }
        }
        #endregion


        #region GetColumns
        public override Action<TableListColumnBuilder<ReportFieldModel>> GetColumns()
        {
            // The switch sits inside the returned action, so ReportType is read when the builder
            // runs, not when GetColumns is called.
            return tableListColumnBuilder =>
            {
                switch (ReportType)
                {
                    case ReportType.ComponentReportBasedOnAccessLevel:
                        // In both variants the first column is frozen on the left and the others
                        // are not frozen; the column selectors match the fields of the model set
                        // in the matching query.
                        tableListColumnBuilder.Create(c => c.DoorByAccessLevelModel.AccessLevelDescription, SR.AccessLevel, true, ENColumnFreezeMode.Left, true, null, 365, null, true, true);
                        tableListColumnBuilder.Create(c => c.DoorByAccessLevelModel.DoorDescription, SR.Door, true, ENColumnFreezeMode.None, true, null, 365, null, true, true);
                        tableListColumnBuilder.Create(c => c.DoorByAccessLevelModel.ScheduleDescription, SR.Schedule, true, ENColumnFreezeMode.None, true, null, 365, null, true, true);
                        break;
                    case ReportType.ComponentReportBasedOnCardType:
                        tableListColumnBuilder.Create(c => c.DoorByCardTypeModel.CardTypeDescription, SR.CardType, true, ENColumnFreezeMode.Left, true, null, 365, null, true, true);
                        tableListColumnBuilder.Create(c => c.DoorByCardTypeModel.CardAccessGroupDescription, SR.CardAccessGroup, true, ENColumnFreezeMode.None, true, null, 365, null, true, true);
                        tableListColumnBuilder.Create(c => c.DoorByCardTypeModel.GatewaySite, SR.GatewaySite, true, ENColumnFreezeMode.None, true, null, 365, null, true, true);
                        tableListColumnBuilder.Create(c => c.DoorByCardTypeModel.DoorDescription, SR.Door, true, ENColumnFreezeMode.None, true, null, 365, null, true, true);
                        break;
                }
            };
            #endregion

        }
    }
}
