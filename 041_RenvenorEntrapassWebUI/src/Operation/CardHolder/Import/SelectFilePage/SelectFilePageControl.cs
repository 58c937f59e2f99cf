/*
 * Builds the first page of the card holder CSV import. A button opens a file dialog, the shared
 * CardHolderImportViewModel validates the chosen file, and a wide table of parsed CsvCardModel
 * rows appears when validation succeeds. The constructor creates the table, then the widgets that
 * host it, then one-way bindings from the view model's IsValid and ErrorText to those widgets, and
 * each step relies on objects made by the one before. After each dialog closes, the page also sets
 * widget visibilities directly and raises FileSelectedEvent so an owner can react to the outcome.
 */
using CsvHelper;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Grid;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.TableListView;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Operation.CardHolder.CsvModel;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder.Import.SelectFilePage;

public class SelectFilePageControl : ControlBase
{
    /// <summary>
    /// Shared with the page's owner. ValidateCSV, IsValid, ErrorText and CardModelList on this
    /// object drive everything the page shows.
    /// </summary>
    private CardHolderImportViewModel viewModel;
    
    #region UI Components
    
        /// <summary>
        /// Wrapper control whose GetWidget result is docked in tableContainer. Its columns are
        /// rebuilt each time SetTableDataSource runs.
        /// </summary>
        private TableListView importTable;
        private ObservableCollection<CsvCardModel> cardModelList;
        
        private NDockPanel mainPanel;
        private NDockPanel contentPanel;
        private NDockPanel tableContainer;
        
        private NStackPanel selectFilePanel;
        private NButton openFileButton;
        private NLabel errorLabel;
        private NLabel fileNameLabel;
        private NLabel importTableHeader;
        
    #endregion

    #region Constructors

    public SelectFilePageControl(CardHolderImportViewModel viewModel)
    {
        this.viewModel = viewModel;
        // Must run before InitializeComponents, which reads importTable.GetWidget() to set its
        // width and dock it; swapping the two calls would dereference a null field.
        InitializeImportTable();
        InitializeComponents();
        // Runs last because the bindings target importTableHeader, fileNameLabel and errorLabel,
        // which exist only after InitializeComponents has run.
        InitializeBindings();
    }

    #endregion
    
    #region Events

    /// <summary>
    /// Raised at the end of the dialog close handler after a confirmed, cancelled, CSV-error or
    /// IO-error outcome. The raw dialog result is passed on so the owner can read the result code
    /// and files.
    /// </summary>
    public event EventHandler<NOpenFileDialogResult> FileSelectedEvent;
    
    private void OpenFileButton_Click(NEventArgs arg)
    {
        // A new dialog and a new Closed subscription are created on every click.
        var dialog = new NOpenFileDialog();
        // Offers a single filter for the csv extension, labelled with the localized import word
        // followed by " CSV". SelectedFilter 0 picks that only entry, and MultiSelect off limits
        // the choice to one file.
        dialog.FileTypes = new[] { new NFileDialogFileType(SR.Import + " CSV", new[] { "csv" }) };
        dialog.SelectedFilter = 0;
        dialog.MultiSelect = false;
        dialog.Title = SR.SelectCSVFile;
        // The handler is attached before RequestShow so the close is delivered to this page.
        dialog.Closed += OpenFileDialog_Closed;
        dialog.RequestShow();
    }

    /// <summary>
    /// Declared async void so an event handler can await validation. Exceptions other than the two
    /// caught types are not handled here, and in that case FileSelectedEvent at the end is not
    /// raised.
    /// </summary>
    private async void OpenFileDialog_Closed(NOpenFileDialogResult arg)
    {
        if (arg.Result == ENCommonDialogResult.OK)
        {
            try
            {
                // With MultiSelect off the dialog returns one file, so the last index here and
                // index 0 below name the same file. Validation is awaited in full before IsValid
                // is read.
                await viewModel.ValidateCSV(arg.Files[arg.Files.Length - 1].Path);
                if (viewModel.IsValid)
                {
                    // Visibilities are set directly here as well as through the IsValid bindings.
                    // The table is then rebound to viewModel.CardModelList as it stands after
                    // validation.
                    fileNameLabel.Text = arg.Files[0].Name;

                    fileNameLabel.Visibility = ENVisibility.Visible;
                    errorLabel.Visibility = ENVisibility.Collapsed;
                    importTable.GetWidget().Visibility = ENVisibility.Visible;
                    SetTableDataSource();
                }
                else
                {
                    // Invalid file: the name and table are hidden and the error label is shown,
                    // and its text comes from the ErrorText binding.
                    fileNameLabel.Visibility = ENVisibility.Collapsed;
                    errorLabel.Visibility = ENVisibility.Visible;
                    importTable.GetWidget().Visibility = ENVisibility.Collapsed;
                }
            }
            catch (CsvHelperException)
            {
                // Takes the text after the last backslash as the file name. For
                // D:\imports\list.csv this gives "list.csv", a newline, then the invalid-file
                // message. The label text changes through its ErrorText binding, and no visibility
                // is set in this branch.
                viewModel.ErrorText = arg.Files[arg.Files.Length - 1].Path.Split('\\').Last()
                                + "\n" + SR.InvalidCSVFile;
            }
            catch (IOException)
            {
                // A file that cannot be opened is reported in the window manager's error window
                // with an already-open message, not on the page, and the page's widgets are left
                // as they were.
                ApplicationContext.Current.WindowManager.ShowError(SR.FileCannotBeOpened, SR.FileAlreadyOpenPleaseClose);
            }
            
        }
        else
        {
            // A cancelled dialog clears IsValid first, which updates the bound widgets. The direct
            // assignments that follow then decide the final state, so all three widgets end
            // collapsed whatever the bindings set.
            viewModel.IsValid = false;
            errorLabel.Visibility = ENVisibility.Collapsed;
            fileNameLabel.Visibility = ENVisibility.Collapsed;
            importTable.GetWidget().Visibility = ENVisibility.Collapsed;
        }

        FileSelectedEvent?.Invoke(this, arg);
    }

    #endregion

    #region Initialization

    /// <summary>
    /// Creates the table through CreateControl, gives it a fixed OperatorSpaceTableKey, and keeps
    /// it collapsed until a valid file is chosen.
    /// </summary>
    private void InitializeImportTable()
    {
        importTable = CreateControl(() =>
        {
            return new TableListView();
        });
        importTable.OperatorSpaceTableKey = "CardholderSelectFileTableView";
        importTable.GetWidget().Visibility = ENVisibility.Collapsed;
        // Binds columns once at construction, so the table is configured before any file is
        // picked.
        SetTableDataSource();
        importTable.DisplayContextMenu = false;
    }

    /// <summary>
    /// Public so the owner can rebuild the table. Each call passes the current CardModelList and
    /// defines every column again, in display order.
    /// </summary>
    public void SetTableDataSource()
    {
        importTable.SetDataSource(viewModel.CardModelList, (TableListColumnBuilder<CsvCardModel> x) =>
        {
            // The status column renders a widget per row through CWidgetColumnFormat. It is frozen
            // on the left, so it stays in view beside the many columns that follow.
            x.Create(c => c.StatusWidget, SR.Status, true, ENColumnFreezeMode.Left, true, new CWidgetColumnFormat());
            x.Create(c => c.TransactionCode, SR.TransactionCode);
            x.Create(c => c.Model.UserName, SR.CardholderName);
            x.Create(c => c.Model.CardType, SR.CardType);
            x.Create(c => c.Model.CardState, SR.State);
            x.Create(c => c.Model.StartDate, SR.StartDate);
            x.Create(c => c.Model.EndDate, SR.EndDate);
            x.Create(c => c.Model.CardNumber, SR.CardNumber);
            x.Create(c => c.Model.UsingEndDate, SR.UsingEndDate);
            x.Create(c => c.UserPicture, SR.PictureName);
            // The index string fills the placeholder of the localized format, giving one header
            // for each of the fields CardInfo1 to CardInfo40.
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

            // Card-level settings, counters and audit fields, each shown under its own localized
            // header.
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
            
            // The numbered groups append the digit directly to the localized header with no
            // separator, so each group of five yields headers ending in 1 to 5.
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

            x.Create(c => c.Model.BadgeRequest, SR.BadgeRequest);
            x.Create(c => c.Model.BadgeActivate, SR.BadgeActivate);
            x.Create(c => c.Model.UsingCardCount, SR.UsingCardCount);
            x.Create(c => c.Model.CardCountUpdate, SR.CardCountUpdate);
            x.Create(c => c.Model.CardCountValue, SR.CardCountValue);
            x.Create(c => c.Model.CardCountReach, SR.CardCountReach);
            x.Create(c => c.Model.ExpiredCardCount, SR.ExpiredCardCount);
            x.Create(c => c.Model.ManualCardCount, SR.ManualCardCount);
            x.Create(c => c.Model.Id, SR.ID);
            x.Create(c => c.Model.BadgeCanBeRequested, SR.BadgeCanBeRequested);
            x.Create(c => c.Model.BadgeNeedToBeActivate, SR.BadgeNeedToBeActivate);
            x.Create(c => c.Model.ReplaceCardNumber, SR.CardNumberReplacement);

            x.Create(c => c.Model.PictureVersion, SR.PictureVersion);
            x.Create(c => c.Model.PictureDefined, SR.PictureDefined);

            x.Create(c => c.Model.SignatureDefined, SR.SignatureDefined);
            x.Create(c => c.Model.PrintCardState, SR.PrintCardState);

            // Optional columns are appended after all base columns, so they always appear at the
            // right end of the table.
            CreateSaltoColumns(x);
        });
        // Set again after every rebuild, not only when the table is created.
        importTable.DisplayContextMenu = false;
    }

    private void InitializeBindings()
    {
        // All bindings here are one-way from the view model to the widgets. The first three map
        // IsValid to the visibility of the table, its header and the file name through the default
        // converter.
        Binding(
            viewModel,
            vm => vm.IsValid
        ).On(
            importTable.GetWidget(),
            w => w.Visibility
        ).Converter(
             new BooleanToENVisibilityConverter()
        ).OneWay();
      
        Binding(
            viewModel,
            vm => vm.IsValid
        ).On(
            importTableHeader,
            w => w.Visibility
        ).Converter(
            new BooleanToENVisibilityConverter()
        ).OneWay();

        Binding(
            viewModel,
            vm => vm.IsValid
        ).On(
            fileNameLabel,
            w => w.Visibility
        ).Converter(
            new BooleanToENVisibilityConverter()
        ).OneWay();

        // The error label's converter is built on the negated IsValid with explicit true and false
        // arguments, so it follows the opposite condition to the three bindings above.
        Binding(
            viewModel,
            vm => vm.IsValid
        ).On(
            errorLabel,
            w => w.Visibility
        ).Converter(
            new BooleanToENVisibilityConverter(
                () => !viewModel.IsValid,
                true,
                false
            )
        ).OneWay();
        
        // Copies ErrorText into the label. This is how the parse-error text set in the dialog
        // handler reaches the screen.
        Binding(
            viewModel,
            vm => vm.ErrorText
        ).On(
            errorLabel,
            w => w.Text
        ).OneWay();
    }

    /// <summary>
    /// Returns the outer dock panel built in InitializeComponents. The owner places this widget,
    /// and it is null if read before construction finishes.
    /// </summary>
    public override NWidget GetWidget()
    {
        return mainPanel;
    }

    /// <summary>
    /// The check runs on each call, so whether these thirteen columns appear depends on the
    /// operator's Salto setting at the moment SetTableDataSource runs.
    /// </summary>
    private void CreateSaltoColumns(TableListColumnBuilder<CsvCardModel> x)
    {
        if (ApplicationContext.Current.SmartService.Operator.IsSaltoConfigured)
        {
            x.Create(c => c.Model.SaltoDBUser.CalendarID, SR.Calendar);
            x.Create(c => c.Model.SaltoDBUser.UseADA, SR.UseExtendedOpeningTime);
            x.Create(c => c.Model.SaltoDBUser.AuditOpenings, SR.EnableAuditorForKey);
            x.Create(c => c.Model.SaltoDBUser.KeyExpirationDifferentFromUserExpiration, SR.EnabledRevalidationOKKeyExpiration);
            x.Create(c => c.Model.SaltoDBUser.Office, SR.Office);
            x.Create(c => c.Model.SaltoDBUser.OverrideLockdown, SR.OverrideLockdown);
            x.Create(c => c.Model.SaltoDBUser.OverridePrivacy, SR.OverridePrivacy);
            x.Create(c => c.Model.SaltoDBUser.KeyRevalidationUpdatePeriod, SR.UpdatePeriod);
            x.Create(c => c.Model.SaltoDBUser.KeyRevalidationUnitOfUpdatePeriod, SR.UpdatePeriodUnit);
            x.Create(c => c.Model.SaltoDBUser.PhoneNumber, SR.PhoneNumber);
            x.Create(c => c.Model.SaltoDBUser.PINEnabled, SR.PINEnabled);
            x.Create(c => c.Model.SaltoDBUser.LockdownEnabled, SR.SetLockdown);
            x.Create(c => c.Model.SaltoDBUser.UseAntipassback, SR.UseAntipassback);
        }
    }
    
    /// <summary>
    /// Builds the nested panels mainPanel, contentPanel and selectFilePanel. The add order on the
    /// stack panel fixes the vertical order: button, error label, file name, header, then the table
    /// container.
    /// </summary>
    private void InitializeComponents()
    {
        // Both helpers must run first because they create the button and the two labels that are
        // added to the stack below.
        InitializeOpenFileButton();
        InitializeErrorLabel();
        // Header text is fully opaque black, aligned middle-left, and fitted across the page
        // width.
        importTableHeader = new CH3Label(SR.ImportTableHeader)
        {
            TextFill = new NColorFill(NColor.FromARGB(0xff, 0x00, 0x00, 0x00)),
            TextAlignment = ENContentAlignment.MiddleLeft,
            HorizontalPlacement = ENHorizontalPlacement.Fit,
            VerticalPlacement = ENVerticalPlacement.Top
        };
        
        selectFilePanel = new NStackPanel()
        {
            FitMode = ENStackFitMode.Equal,
            FillMode = ENStackFillMode.Required,
            UniformHeights = ENUniformSize.None,
            VerticalPlacement = ENVerticalPlacement.Top
        };


        selectFilePanel.Add(openFileButton);
        selectFilePanel.Add(errorLabel);
        selectFilePanel.Add(fileNameLabel);
        selectFilePanel.Add(importTableHeader);

        tableContainer = new NDockPanel()
        {
            HorizontalPlacement = ENHorizontalPlacement.Fit,
            VerticalPlacement = ENVerticalPlacement.Fit
        };
        // Raises the width limit to int.MaxValue so the table is bounded by its container rather
        // than by a smaller maximum.
        importTable.GetWidget().MaxWidth = int.MaxValue;
        tableContainer.Add(importTable.GetWidget(), ENDockArea.Center);
        
        selectFilePanel.Add(tableContainer);
        // The user classes attached here and below name style classes for the step, its padding
        // and the control container.
        selectFilePanel.AddUserClass("CsvControlContainer");
        
        contentPanel = new NDockPanel();
        contentPanel.Add(selectFilePanel, ENDockArea.Center);
        contentPanel.AddUserClass("CsvPaddedContent");
        
        
        mainPanel = new NDockPanel();
        mainPanel.AddUserClass("CsvWizardStepContent");
        mainPanel.Add(contentPanel, ENDockArea.Center);
    }

    private void InitializeOpenFileButton()
    {
        // Button content is a left-to-right stack of icon, title and two subtext lines. FillMode
        // Last gives any leftover space to the final item.
        var openFileButtonContent = new NStackPanel()
        {
            Direction = ENHVDirection.LeftToRight,
            FillMode = ENStackFillMode.Last,
        };
        
        // The icon carries a normal image and an inverse image at a preferred size of 30 by 30.
        openFileButtonContent.Add(
            new CImageBoxVariable(CResources.Image_Various_download_normal_small_png)
            {
                PreferredSize = new NSize(30, 30),
                InverseImage = CResources.Image_Various_download_inverse_small_png
            }
        );
        openFileButtonContent.Add(
            new CH1Label(SR.SelectCSVFile)
            {
                TextAlignment = ENContentAlignment.MiddleCenter
            }
        );
        var subtext1Label = new NLabel(SR.SelectCSVFileSubtext1)
        {
            TextAlignment = ENContentAlignment.MiddleCenter
        };
        // Only the first subtext gets the gray font class; the second keeps the default label
        // style.
        subtext1Label.AddUserClass("CsvControlGrayFontLabel");
        openFileButtonContent.Add(subtext1Label);
        openFileButtonContent.Add(
            new NLabel(SR.SelectCSVFileSubtext2)
            {
                TextAlignment = ENContentAlignment.MiddleCenter
            }
        );

        openFileButton = new CSecondaryButton(openFileButtonContent)
        {
            UserClass = "ImportButtonContent"
        };
        // Clicking this button is the page's only way to open the file dialog.
        openFileButton.Click += OpenFileButton_Click;
    }

    /// <summary>
    /// Also creates fileNameLabel, because InitializeComponents adds both labels to the stack and
    /// the bindings target both.
    /// </summary>
    private void InitializeErrorLabel()
    {
        errorLabel = new CErrorMessageLabel()
        {
            TextAlignment = ENContentAlignment.MiddleCenter
        };
        fileNameLabel = new CH3Label();
        fileNameLabel.AddUserClass("Dark");
    }
    
    #endregion
}
