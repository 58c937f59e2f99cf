/*
 * Shows the final step of a cardholder CSV import: a header row with a success image, a title and
 * a progress text, above a table that lists the view model's imported rows. The constructor's
 * order matters. The table is built first because the layout embeds its widget. The layout is
 * built before the binding because the binding targets a label it creates. The
 * CardHolderImportList collection feeds the table. The ProgressBarValueText property drives the
 * progress label. GetWidget hands the root dock panel to the host.
 */
using Nevron.Nov.Graphics;
using Nevron.Nov.Grid;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.TableListView;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Operation.CardHolder.CsvModel;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder.Import.CompletedPage
{
    public class CompletedPageControl : ControlBase
    {
        /// <summary>
        /// Source of both the table rows and the progress text; it must be set before any
        /// Initialize method runs.
        /// </summary>
        private CardHolderImportViewModel viewModel;
        /// <summary>
        /// Created in InitializeTableListView; InitializeComponents later places its widget inside
        /// completedContainerPanel.
        /// </summary>
        private TableListView importTable;
        private NStackPanel completedContainerPanel;
        /// <summary>
        /// Horizontal header row holding the image, the title and the progress label.
        /// </summary>
        private NStackPanel completedPanel;
        /// <summary>
        /// Root of the widget tree, returned by GetWidget; it stays null until InitializeComponents
        /// has run.
        /// </summary>
        private NDockPanel mainPanel;
        private NLabel importLabel;
        /// <summary>
        /// Has no text of its own; the one-way binding sets its Text from the view model.
        /// </summary>
        private NLabel importProgressLabel;

        private string progressLabel = string.Empty;

        public CompletedPageControl(CardHolderImportViewModel viewModel)
        {
            // Stored first because SetDataSource, reached through InitializeTableListView, reads
            // viewModel.CardHolderImportList.
            this.viewModel = viewModel;
            // Must precede InitializeComponents, which calls importTable.GetWidget() and would
            // fail on a null table.
            InitializeTableListView();
            InitializeComponents();
            // Runs last so that importProgressLabel already exists when the binding attaches to
            // it.
            InitializeBindings();
        }

        private void InitializeBindings()
        {
            // One-way: each change of ProgressBarValueText on the view model rewrites the label's
            // Text, and nothing flows back from the label.
            Binding(viewModel, vm => vm.ProgressBarValueText).On(importProgressLabel, w => w.Text).OneWay();
        }

        private void InitializeTableListView()
        {
            // The key is set in the object initializer, so the table already carries it when
            // SetDataSource defines the columns below.
            importTable = new TableListView
            {
                OperatorSpaceTableKey = "CardholderCompletePageView"
            };
            SetDataSource();
        }

        /// <summary>
        /// Binds viewModel.CardHolderImportList to the table and defines every column through the
        /// builder callback. Each Create pairs a property selector on CsvCardModel with a localized
        /// header. Because it is public, it can be called again, and CreateSaltoColumns is then
        /// re-evaluated for the current operator.
        /// </summary>
        public void SetDataSource()
        {
            importTable.SetDataSource<CsvCardModel>(viewModel.CardHolderImportList, x =>
            {
                // Only this column gets extra arguments. ENColumnFreezeMode.Left freezes it at the
                // left edge while the other columns scroll. CWidgetColumnFormat is passed because
                // StatusWidget is a widget rather than a plain value.
                x.Create(c => c.StatusWidget, SR.Status, true, ENColumnFreezeMode.Left, true, new CWidgetColumnFormat());
                // TransactionCode, StatusWidget and UserPicture are read from CsvCardModel itself,
                // while the other columns reach into its Model property.
                x.Create(c => c.TransactionCode, SR.TransactionCode);
                x.Create(c => c.Model.UserName, SR.CardholderName);
                x.Create(c => c.Model.CardType, SR.CardType);
                x.Create(c => c.Model.CardState, SR.State);
                x.Create(c => c.Model.StartDate, SR.StartDate);
                x.Create(c => c.Model.EndDate, SR.EndDate);
                x.Create(c => c.Model.CardNumber, SR.CardNumber);
                x.Create(c => c.Model.UsingEndDate, SR.UsingEndDate);
                x.Create(c => c.UserPicture, SR.PictureName);
                // These forty headers all come from formatting SR.CardInformationNumber with the
                // index as a string. For example, index "7" is inserted wherever that resource
                // places its format argument.
                x.Create(c => c.Model.CardInfo1, string.Format(SR.CardInformationNumber, "1"));
                x.Create(c => c.Model.CardInfo2, string.Format(SR.CardInformationNumber, "2"));
                x.Create(c => c.Model.CardInfo3, string.Format(SR.CardInformationNumber, "3"));
                x.Create(c => c.Model.CardInfo4, string.Format(SR.CardInformationNumber, "4"));
                x.Create(c => c.Model.CardInfo5, string.Format(SR.CardInformationNumber, "5"));
                x.Create(c => c.Model.CardInfo6, string.Format(SR.CardInformationNumber, "6"));
                x.Create(c => c.Model.CardInfo7, string.Format(SR.CardInformationNumber, "7"));
                x.Create(c => c.Model.CardInfo8, string.Format(SR.CardInformationNumber, "8"));
                x.Create(c => c.Model.CardInfo9, string.Format(SR.CardInformationNumber, "9"));
                x.Create(c => c.Model.CardInfo10, string.Format(SR.CardInformationNumber, "10"));
                x.Create(c => c.Model.CardInfo11, string.Format(SR.CardInformationNumber, "11"));
                x.Create(c => c.Model.CardInfo12, string.Format(SR.CardInformationNumber, "12"));
                x.Create(c => c.Model.CardInfo13, string.Format(SR.CardInformationNumber, "13"));
                x.Create(c => c.Model.CardInfo14, string.Format(SR.CardInformationNumber, "14"));
                x.Create(c => c.Model.CardInfo15, string.Format(SR.CardInformationNumber, "15"));
                x.Create(c => c.Model.CardInfo16, string.Format(SR.CardInformationNumber, "16"));
                x.Create(c => c.Model.CardInfo17, string.Format(SR.CardInformationNumber, "17"));
                x.Create(c => c.Model.CardInfo18, string.Format(SR.CardInformationNumber, "18"));
                x.Create(c => c.Model.CardInfo19, string.Format(SR.CardInformationNumber, "19"));
                x.Create(c => c.Model.CardInfo20, string.Format(SR.CardInformationNumber, "20"));
                x.Create(c => c.Model.CardInfo21, string.Format(SR.CardInformationNumber, "21"));
                x.Create(c => c.Model.CardInfo22, string.Format(SR.CardInformationNumber, "22"));
                x.Create(c => c.Model.CardInfo23, string.Format(SR.CardInformationNumber, "23"));
                x.Create(c => c.Model.CardInfo24, string.Format(SR.CardInformationNumber, "24"));
                x.Create(c => c.Model.CardInfo25, string.Format(SR.CardInformationNumber, "25"));
                x.Create(c => c.Model.CardInfo26, string.Format(SR.CardInformationNumber, "26"));
                x.Create(c => c.Model.CardInfo27, string.Format(SR.CardInformationNumber, "27"));
                x.Create(c => c.Model.CardInfo28, string.Format(SR.CardInformationNumber, "28"));
                x.Create(c => c.Model.CardInfo29, string.Format(SR.CardInformationNumber, "29"));
                x.Create(c => c.Model.CardInfo30, string.Format(SR.CardInformationNumber, "30"));
                x.Create(c => c.Model.CardInfo31, string.Format(SR.CardInformationNumber, "31"));
                x.Create(c => c.Model.CardInfo32, string.Format(SR.CardInformationNumber, "32"));
                x.Create(c => c.Model.CardInfo33, string.Format(SR.CardInformationNumber, "33"));
                x.Create(c => c.Model.CardInfo34, string.Format(SR.CardInformationNumber, "34"));
                x.Create(c => c.Model.CardInfo35, string.Format(SR.CardInformationNumber, "35"));
                x.Create(c => c.Model.CardInfo36, string.Format(SR.CardInformationNumber, "36"));
                x.Create(c => c.Model.CardInfo37, string.Format(SR.CardInformationNumber, "37"));
                x.Create(c => c.Model.CardInfo38, string.Format(SR.CardInformationNumber, "38"));
                x.Create(c => c.Model.CardInfo39, string.Format(SR.CardInformationNumber, "39"));
                x.Create(c => c.Model.CardInfo40, string.Format(SR.CardInformationNumber, "40"));
                // From here the columns map the remaining Model properties one to one, each with
                // its own resource header.
                x.Create(c => c.Model.CardStateAsString, SR.CardStateAsString);
                x.Create(c => c.Model.Trace, SR.Trace);
                x.Create(c => c.Model.SupervisorLevel, SR.SupervisorLevel);
                x.Create(c => c.Model.WaitForKeypad, SR.WaitKeypad);
                x.Create(c => c.Model.Nip, SR.Pin);
                x.Create(c => c.Model.Comment, SR.Comments);
                x.Create(c => c.Model.CardAccessGroup, SR.CardAccessGroup);
                x.Create(c => c.Model.CardFilter, SR.CardFilter);
                x.Create(c => c.Model.Badging, SR.Badging);
                x.Create(c => c.Model.ExtendedDelay, SR.ExtendedDelay);
                x.Create(c => c.Model.PriviledgeOperation, SR.PrivilegedOperation);
                x.Create(c => c.Model.CreationDate, SR.CreationDate);
                x.Create(c => c.Model.LastModificationDate, SR.LastModificationDate);
                x.Create(c => c.Model.ModificationCount, SR.ModificationCount);
                x.Create(c => c.Model.DisablePassback, SR.DisablePassback);
                x.Create(c => c.Model.DeleteOnExpired, SR.DeleteOnExpired);
                // These headers use plain concatenation rather than string.Format. SR.CardNumber +
                // "1" appends the digit directly, with no separator added by the code. The same
                // pattern repeats in blocks of five for display card numbers, using end dates, end
                // dates, traces and card states.
                x.Create(c => c.Model.CardNumber1, SR.CardNumber + "1");
                x.Create(c => c.Model.CardNumber2, SR.CardNumber + "2");
                x.Create(c => c.Model.CardNumber3, SR.CardNumber + "3");
                x.Create(c => c.Model.CardNumber4, SR.CardNumber + "4");
                x.Create(c => c.Model.CardNumber5, SR.CardNumber + "5");
                x.Create(c => c.Model.DisplayCardNumber1, SR.DisplayCardNumber + "1");
                x.Create(c => c.Model.DisplayCardNumber2, SR.DisplayCardNumber + "2");
                x.Create(c => c.Model.DisplayCardNumber3, SR.DisplayCardNumber + "3");
                x.Create(c => c.Model.DisplayCardNumber4, SR.DisplayCardNumber + "4");
                x.Create(c => c.Model.DisplayCardNumber5, SR.DisplayCardNumber + "5");
                x.Create(c => c.Model.UsingEndDate1, SR.UsingEndDate + "1");
                x.Create(c => c.Model.UsingEndDate2, SR.UsingEndDate + "2");
                x.Create(c => c.Model.UsingEndDate3, SR.UsingEndDate + "3");
                x.Create(c => c.Model.UsingEndDate4, SR.UsingEndDate + "4");
                x.Create(c => c.Model.UsingEndDate5, SR.UsingEndDate + "5");
                x.Create(c => c.Model.EndDate1, SR.EndDate + "1");
                x.Create(c => c.Model.EndDate2, SR.EndDate + "2");
                x.Create(c => c.Model.EndDate3, SR.EndDate + "3");
                x.Create(c => c.Model.EndDate4, SR.EndDate + "4");
                x.Create(c => c.Model.EndDate5, SR.EndDate + "5");
                x.Create(c => c.Model.Trace1, SR.Trace + "1");
                x.Create(c => c.Model.Trace2, SR.Trace + "2");
                x.Create(c => c.Model.Trace3, SR.Trace + "3");
                x.Create(c => c.Model.Trace4, SR.Trace + "4");
                x.Create(c => c.Model.Trace5, SR.Trace + "5");
                x.Create(c => c.Model.CardState1, SR.CardState + "1");
                x.Create(c => c.Model.CardState2, SR.CardState + "2");
                x.Create(c => c.Model.CardState3, SR.CardState + "3");
                x.Create(c => c.Model.CardState4, SR.CardState + "4");
                x.Create(c => c.Model.CardState5, SR.CardState + "5");
                // Badge and card count columns follow, each labelled by a single resource string.
                x.Create(c => c.Model.BadgeRequest, SR.BadgeRequest);
                x.Create(c => c.Model.BadgeActivate, SR.BadgeActivate);
                x.Create(c => c.Model.UsingCardCount, SR.UsingCardCount);
                x.Create(c => c.Model.CardCountUpdate, SR.CardCountUpdate);
                x.Create(c => c.Model.CardCountValue, SR.CardCountValue);
                x.Create(c => c.Model.CardCountReach, SR.CardCountReach);
                x.Create(c => c.Model.ExpiredCardCount, SR.ExpiredCardCount);
                x.Create(c => c.Model.ManualCardCount, SR.ManualCardCount);
                // The record identifier column sits near the end, not at the front of the table.
                x.Create(c => c.Model.Id, SR.ID);
                x.Create(c => c.Model.BadgeCanBeRequested, SR.BadgeCanBeRequested);
                x.Create(c => c.Model.BadgeNeedToBeActivate, SR.BadgeNeedToBeActivate);
                x.Create(c => c.Model.ReplaceCardNumber, SR.CardNumberReplacement);
                x.Create(c => c.Model.PictureVersion, SR.PictureVersion);
                x.Create(c => c.Model.PictureDefined, SR.PictureDefined);
                x.Create(c => c.Model.SignatureDefined, SR.SignatureDefined);
                x.Create(c => c.Model.PrintCardState, SR.PrintCardState);
                // Called inside the builder callback after all fixed columns, so any conditional
                // columns come last.
                CreateSaltoColumns(x);
            });
            // Set after the data source is assigned; it switches off the table's context menu on
            // this page.
            importTable.DisplayContextMenu = false;
        }

        /// <summary>
        /// Returns the root panel built in InitializeComponents, so the host receives the header
        /// and the table together.
        /// </summary>
        public override NWidget GetWidget()
        {
            return mainPanel;
        }

        /// <summary>
        /// Appends thirteen columns read from Model.SaltoDBUser, but only when the current
        /// operator's IsSaltoConfigured flag is true; otherwise it adds nothing. The flag is read
        /// each time SetDataSource runs, so a later change only shows after another call.
        /// </summary>
        private void CreateSaltoColumns(TableListColumnBuilder<CsvCardModel> tableListColumnBuilder)
        {
            if (ApplicationContext.Current.SmartService.Operator.IsSaltoConfigured)
            {
                tableListColumnBuilder.Create(c => c.Model.SaltoDBUser.CalendarID, SR.Calendar);
                tableListColumnBuilder.Create(c => c.Model.SaltoDBUser.UseADA, SR.UseExtendedOpeningTime);
                tableListColumnBuilder.Create(c => c.Model.SaltoDBUser.AuditOpenings, SR.EnableAuditorForKey);
                tableListColumnBuilder.Create(x => x.Model.SaltoDBUser.KeyExpirationDifferentFromUserExpiration, SR.EnabledRevalidationOKKeyExpiration);
                tableListColumnBuilder.Create(c => c.Model.SaltoDBUser.Office, SR.Office);
                tableListColumnBuilder.Create(c => c.Model.SaltoDBUser.OverrideLockdown, SR.OverrideLockdown);
                tableListColumnBuilder.Create(c => c.Model.SaltoDBUser.OverridePrivacy, SR.OverridePrivacy);
                tableListColumnBuilder.Create(c => c.Model.SaltoDBUser.KeyRevalidationUpdatePeriod, SR.UpdatePeriod);
                tableListColumnBuilder.Create(c => c.Model.SaltoDBUser.KeyRevalidationUnitOfUpdatePeriod, SR.UpdatePeriodUnit);
                tableListColumnBuilder.Create(c => c.Model.SaltoDBUser.PhoneNumber, SR.PhoneNumber);
                tableListColumnBuilder.Create(c => c.Model.SaltoDBUser.PINEnabled, SR.PINEnabled);
                tableListColumnBuilder.Create(c => c.Model.SaltoDBUser.LockdownEnabled, SR.SetLockdown);
                tableListColumnBuilder.Create(c => c.Model.SaltoDBUser.UseAntipassback, SR.UseAntipassback);
            }
        }

        private void InitializeComponents()
        {
            // The icon comes from an embedded image resource. Its "Success" user class and its 40
            // by 40 preferred size set how it looks in the header row.
            var successImage = new CImageBox(CResources.Image_Various_ok_sign_small_success_png);
            successImage.AddUserClass("Success");
            successImage.PreferredSize = new NSize(40, 40);

            // The title text is fixed; only the label created below changes at run time, through
            // the binding.
            importLabel = new CH1Label(SR.ImportCompleted);
            importProgressLabel = new CH4Label();

            // LeftToRight lays the image, the title and the progress label side by side in the
            // order they are added.
            completedPanel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight
            };
            completedPanel.AddUserClass("CsvCompletedPage");
            completedPanel.Add(successImage);
            completedPanel.Add(importLabel);
            completedPanel.Add(importProgressLabel);

            // With ENStackFillMode.Last, the last child added (the table widget) takes the space
            // left over, so the header row must be added before the table.
            completedContainerPanel = new NStackPanel
            {
                FillMode = ENStackFillMode.Last
            };
            completedContainerPanel.AddUserClass("ImportCompleteContainer");
            completedContainerPanel.Add(completedPanel);
            // The table's own widget is embedded here, which is why importTable must already exist
            // when this method runs.
            completedContainerPanel.Add(importTable.GetWidget());

            // Inner dock panel that centres the container; the "CsvPaddedContent" user class is a
            // hook for styles to target.
            var contentPanel = new NDockPanel();
            contentPanel.AddUserClass("CsvPaddedContent");
            contentPanel.Add(completedContainerPanel, ENDockArea.Center);

            // Outer dock panel returned by GetWidget. Docking its content in the centre lets the
            // content take the whole area the host gives this page.
            mainPanel = new NDockPanel();
            mainPanel.AddUserClass("CsvWizardStepContent");
            mainPanel.Add(contentPanel, ENDockArea.Center);
        }
    }
}
