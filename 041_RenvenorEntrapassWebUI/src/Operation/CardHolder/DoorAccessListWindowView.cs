/*
 * Shows one card's door access list in a modal window: a profile header with the image, name and
 * card status, a table filled asynchronously, and a footer with PDF export, Excel export and
 * Finish buttons. OpenDoorAccessLevelWindow gives the window manager a factory that builds the
 * view. The constructor sets the title, builds the widgets, then starts loading the rows. The
 * export buttons open save dialogs whose Closed handlers pass the chosen path to the shared
 * DoorAccessViewModel, which holds the same rows the table shows.
 */
using Nevron.Nov.Graphics;
using Nevron.Nov.Grid;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Resources;
using System;
using System.Threading;
using Renvenor.Entrapass.Web.UI.Controls.TableListView;
using Renvenor.Entrapass.Web.UI.NativeWindow;

namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder
{
    public class DoorAccessListWindowView : WindowViewBase
    {
        private NStackPanel stackPanel;
        private NTopLevelWindow accessLevelWindow;
        private TableListView table;
        private NButton finishButton;
        private NButton pdfButton;
        private NButton excelButton;
        private DoorAccessViewModel viewModel = new DoorAccessViewModel();

        public DoorAccessListWindowView(int cardId, NImage profileImage, string userName, string cardType, bool cardValid) : base("Door Access List")
        {
            Title = string.Format(SR.DoorAccessListFor, userName);
            // InitializeComponent must run first, because it creates the table that
            // InitializeTable binds to.
            InitializeComponent(profileImage, userName, cardType, cardValid);
            // InitializeTable is async void, so the constructor can return before the rows arrive
            // and the window may appear with an empty table.
            InitializeTable(cardId);
        }

        protected override NWidget GetContentWidget()
        {
            return stackPanel;
        }

        public static void OpenDoorAccessLevelWindow(int cardId, NImage profileImage, string userName, string cardType, bool cardValid)
        {
            // The view is created through a lambda, so the window manager decides when to build
            // it. The window has no OK or Cancel buttons, which leaves Finish as the in-window way
            // to close it.
            NativeWindowViewModel nativeWindowViewModel = new NativeWindowViewModel(() => new DoorAccessListWindowView(cardId, profileImage, userName, cardType, cardValid))
            {
                Modal = true,
                OkCancel = false,
                Width = 820,
                Height = 555
            };

            ApplicationContext.Current.WindowManager.Show(nativeWindowViewModel);
        }

        private async void InitializeTable(int cardId)
        {
            try
            {
                // The rows are stored on the view model before binding, because the PDF and Excel
                // exports read the same DoorAccessModelList.
                viewModel.DoorAccessModelList = await viewModel.GetDoorAccessAsync(cardId, CancellationToken);
                table.SetDataSource(viewModel.DoorAccessModelList, builder =>
                {
                    // Only the gateway or site column is frozen to the left. The four columns
                    // follow the same order as the export headers.
                    builder.Create(p => p.DataDescription, SR.GatewayOrSite, true, ENColumnFreezeMode.Left, true, null, 0, null, true, true);

                    builder.Create(p => p.DoorDescription, SR.Door, true, ENColumnFreezeMode.None, true, null, 0, null, true, true);

                    builder.Create(p => p.ScheduleDescription, SR.Schedule, true, ENColumnFreezeMode.None, true, null, 0, null, true, true);

                    builder.Create(p => p.Access, SR.Access, true, ENColumnFreezeMode.None, true, null, 0, null, true, true);
                });
            }
            catch (OperationCanceledException)
            {
            }
        }

        private void DoorAccessButton_Click(Nevron.Nov.Dom.NEventArgs arg)
        {
            // One handler serves all three buttons and tells them apart by comparing the event
            // target with the stored fields. Any other target, in practice the Finish button,
            // closes the window.
            NButton nButton = (NButton)arg.CurrentTargetNode;
            if (nButton == pdfButton)
            {
                NSaveFileDialog saveFileDialog = new NSaveFileDialog();
                saveFileDialog.FileTypes = new NFileDialogFileType[]
                {
                    new NFileDialogFileType(SR.PdfFiles, "pdf")
                };
                saveFileDialog.SelectedFilter = 0;
                saveFileDialog.DefaultExtension = "pdf";
                saveFileDialog.Title = SR.Save;

                // The export runs in the Closed handler, not after RequestShow.
                saveFileDialog.Closed += SavePdfFileDialog_Closed;
                saveFileDialog.RequestShow();
            }
            else if (nButton == excelButton)
            {
                NSaveFileDialog saveFileDialog = new NSaveFileDialog();
                saveFileDialog.FileTypes = new NFileDialogFileType[]
                {
                    new NFileDialogFileType(SR.ExcelFiles, "xlsx")
                };
                saveFileDialog.SelectedFilter = 0;
                saveFileDialog.DefaultExtension = "xlsx";
                saveFileDialog.Title = SR.Save;

                // The Excel dialog routes to CsvSaveFileDialog_Closed, which writes to the chosen
                // xlsx path.
                saveFileDialog.Closed += CsvSaveFileDialog_Closed;
                saveFileDialog.RequestShow();
            }
            else
            {
                //Close Window
                NativeWindowViewModel.Close();
            }
        }

        private void SavePdfFileDialog_Closed(NSaveFileDialogResult arg)
        {
            // A cancelled dialog writes nothing.
            if (arg.Result == ENCommonDialogResult.OK)
            {
                // The window title, which includes the user name, becomes the PDF title.
                viewModel.ExportPDF(arg.File.Path, Title);
            }
        }

        private void CsvSaveFileDialog_Closed(NSaveFileDialogResult arg)
        {
            if (arg.Result == ENCommonDialogResult.OK)
            {
                viewModel.ExportExcel(arg.File.Path, CancellationToken);
            }
        }

        /// <summary>
        /// The layout places a content panel (profile row, then table) above a footer, with the
        /// export buttons docked left and Finish on the right.
        /// </summary>
        private void InitializeComponent(NImage profileImage, string userName, string cardType, bool cardValid)
        {
            stackPanel = new NStackPanel
            {
                VerticalSpacing = 20,
            };

            NSingleVisiblePanel imagePanel = new NSingleVisiblePanel
            {
                Border = NBorder.CreateFilledBorder(NColor.Gray),
                MinWidth = 100.Px2Dip(),
                MaxWidth = 100.Px2Dip(),
                MaxHeight = 100.Px2Dip(),
                MinHeight = 100.Px2Dip()
            };

            imagePanel.Border.SetRadiuses(imagePanel.MinWidth / 2);
            imagePanel.BorderThickness = new NMargins(3.Px2Dip());

            if (!(profileImage is null))
            {
                //Clone to keep image in memory after dispose
                NImage imageClone = (NImage)profileImage.DeepClone();
                imagePanel.BackgroundFill = new NImageFill(imageClone);
            }
            else
            {
                imagePanel.BackgroundFill = new NImageFill(CResources.Image_Devices_Status_by_operator_padded_normal_png);
            }

            //User Info
            NLabel nameLabel = new NLabel(userName);
            NLabel cardTypeLabel = new NLabel(cardType);
            NLabel cardValidLabel = new NLabel(cardValid ? SR.Valid : SR.Invalid);

            NStackPanel profilePanel = new NStackPanel
            {
                Direction = ENHVDirection.TopToBottom,
                HorizontalSpacing = 5
            };

            NStackPanel userInfoWrapperPanel = new NStackPanel
            {
                Margins = new NMargins(0, 15, 0, 0),
                VerticalSpacing = 5
            };
            userInfoWrapperPanel.Add(new NStackPanel
            {
                nameLabel
            });
            userInfoWrapperPanel.Add(new NStackPanel
            {
                cardTypeLabel,
                cardValidLabel
            });

            //Profile panel
            profilePanel.Add(new NStackPanel
            {
                imagePanel
            });
            profilePanel.Add(userInfoWrapperPanel);

            table = new TableListView
            {
                DisplayContextMenu = false,
                OperatorSpaceTableKey = nameof(DoorAccessListWindowView),
                AllowReorderColumns = true
            };

            pdfButton = new CImageSecondaryButton(CResources.Image_Various_pdf_normal_png, SR.ExportAsPDF)
            {
                InverseImage = CResources.Image_Various_pdf_inverse_png
            };
            pdfButton.Click += DoorAccessButton_Click;

            excelButton = new CImageSecondaryButton(CResources.Image_Various_excel_normal_png, SR.ExportAsExcel)
            {
                InverseImage = CResources.Image_Various_excel_inverse_png
            };
            excelButton.Click += DoorAccessButton_Click;


            finishButton = new NButton(SR.Finish);
            finishButton.Click += DoorAccessButton_Click;


            NStackPanel exportButtonsPanel = new NStackPanel
            {
                Direction = ENHVDirection.TopToBottom,
                HorizontalPlacement = ENHorizontalPlacement.Left,
                HorizontalSpacing = 10
            };

            NStackPanel finishButtonPanel = new NStackPanel
            {
                HorizontalPlacement = ENHorizontalPlacement.Right
            };

            NDockPanel footerPanel = new NDockPanel
            {
                UserClass = "Footer",
                Padding = new NMargins(20, 10)
            };

            exportButtonsPanel.Add(pdfButton);
            exportButtonsPanel.Add(excelButton);
            finishButtonPanel.Add(finishButton);

            footerPanel.Add(exportButtonsPanel, ENDockArea.Left);

            footerPanel.Add(finishButtonPanel, ENDockArea.Top);

            NStackPanel contentPanel = new NStackPanel
            {
                Margins = new NMargins(20, 15, 20, 20),
                VerticalSpacing = 20
            };
            contentPanel.Add(profilePanel);
            contentPanel.Add(table);

            stackPanel.Add(contentPanel);

            stackPanel.Add(footerPanel);
        }
    }
}
