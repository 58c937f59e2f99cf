/*
 * Builds a badge preview screen with a centred image that flips between a front and a back
 * picture, plus a control strip holding a labelled printer combo box, three print buttons and a
 * back button. The constructor builds every widget first, then binds the print buttons to commands
 * on its own view model, passing the image source of the side to print. When back viewing is
 * disabled, the back-related buttons are greyed out and their commands are never bound. The back
 * button does no work itself and only raises an event for the hosting code.
 */
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Printing.Badge
{
    public class BadgePrintingControl : ControlBase
    {
        /// <summary>
        /// Created in the constructor; every print command calls into it.
        /// </summary>
        private readonly BadgePrintingViewModel viewModel;
        /// <summary>
        /// Set once in the constructor and read by IsViewBackDisabled while the commands are being
        /// bound.
        /// </summary>
        private bool disableViewBack;

        public delegate void NEventHandler<NEventArgs>(NEventArgs args);

        /// <summary>
        /// True while the front image is showing, so the next toggle click switches to the back.
        /// </summary>
        private bool viewBack = true;

        private NDockPanel dockPanel;
        private NStackPanel bodyPanel;
        private NButton viewBackButton;
        private NButton printFrontButton;
        private NButton printBackButton;
        private NButton printBothSidesButton;
        private NButton backButton;
        private NImageBox badgeImageBox;
        private NImage frontImage;
        private NImage backImage;
        private NComboBox printerComboBox;
        private NLabel printerLabel;

        public BadgePrintingControl(bool disableViewBack)
        {
            // The widgets must exist before SetUiBindings, which attaches commands to the buttons
            // and may disable some of them.
            InitializeComponent();
            viewModel = new BadgePrintingViewModel();
            // Must be assigned before SetUiBindings, which reads it to decide whether the
            // back-side commands get bound.
            this.disableViewBack = disableViewBack;
            SetUiBindings();
        }

        public event NEventHandler<NEventArgs> BackButtonClick;

        public override NWidget GetWidget()
        {
            return dockPanel;
        }

        private void SetUiBindings()
        {
            // The inner lambda reads ImageSource only when it runs, so it sends whatever source
            // the image holds at that moment.
            this.Command(viewModel, m => () =>
                m.PrintBadgeOneSide(frontImage.ImageSource)
            ).ClickOn(printFrontButton);

            // IsViewBackDisabled also disables the view-back, print-back and print-both buttons,
            // so this one call greys them out and skips their commands.
            if (!IsViewBackDisabled())
            {
                this.Command(viewModel, m => () =>
                    m.PrintBadgeOneSide(backImage.ImageSource)
                ).ClickOn(printBackButton);

                this.Command(viewModel, m => () =>
                    m.PrintBadgeBothSides(frontImage.ImageSource, backImage.ImageSource)
                ).ClickOn(printBothSidesButton);
            }
        }       

        private bool IsViewBackDisabled()
        {
            if (disableViewBack)
            {
                viewBackButton.Enabled = false;
                printBackButton.Enabled = false;
                printBothSidesButton.Enabled = false;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Flips the preview: with viewBack true the back image is shown and the flag is cleared,
        /// and the next click restores the front and sets the flag again.
        /// </summary>
        private void ViewBackButton_Click(NEventArgs arg)
        {
            if (viewBack)
            {
                badgeImageBox.Image = backImage;
                viewBack = false;
            }
            else
            {
                badgeImageBox.Image = frontImage;
                viewBack = true;
            }
        }

        private void BackButton_Click(NEventArgs args)
        {
            // With no subscriber, the null-conditional call does nothing.
            BackButtonClick?.Invoke(args);
        }

        /// <summary>
        /// Order matters: panels come first because later steps add into bodyPanel and dockPanel,
        /// and the image box must exist before CreateBadgeHolder adds it.
        /// </summary>
        private void InitializeComponent()
        {
            InitializePanels();
            InitializeImages();
            CreateBadgeHolder();
            CreateMainControls();
        }

        private void InitializePanels()
        {
            dockPanel = new NDockPanel()
            {
                Margins = new NMargins(20d, 20d),
            };

            bodyPanel = new NStackPanel()
            {
                Margins = new NMargins(0, 40, 0, 0),
                HorizontalPlacement = ENHorizontalPlacement.Center,
                VerticalSpacing = 15
            };
        }

        private void InitializeImages()
        {
            frontImage = CResources.Image_Placeholders_Default_png;
            backImage = CResources.Image_Placeholders_Default2_png;

            // Starts on the front image to match viewBack's initial true, and the maximum sizes
            // cap the preview at 500 wide by 400 high.
            badgeImageBox = new NImageBox(frontImage)
            {
                MaxHeight = 400,
                MaxWidth = 500
            };
        }

        private void CreateBadgeHolder()
        {
            bodyPanel.Add(badgeImageBox);

            viewBackButton = new NButton(SR.ViewBack)
            {
                Margins = new NMargins(0, 0, 0, 50),
                HorizontalPlacement = ENHorizontalPlacement.Center
            };
            viewBackButton.Click += ViewBackButton_Click;

            bodyPanel.Add(viewBackButton);

            dockPanel.Add(bodyPanel, ENDockArea.Center);
        }

        private void CreateMainControls()
        {
            var printerAndBackBtns = new NDockPanel();
            var innerControlPanel = new NDockPanel();


            var printerSection = new NStackPanel()
            {
                Direction = ENHVDirection.LeftToRight,
                HorizontalSpacing = 10
            };

            printerLabel = new NLabel(SR.Printer);

            printerSection.Add(printerLabel);

            printerComboBox = new NComboBox();

            printerSection.Add(printerComboBox);

            var buttonSection = new NStackPanel()
            {
                Direction = ENHVDirection.LeftToRight,
                HorizontalPlacement = ENHorizontalPlacement.Center,
                VerticalPlacement = ENVerticalPlacement.Center,
                HorizontalSpacing = 8
            };

            printFrontButton = new NButton(SR.PrintFront);
            buttonSection.Add(printFrontButton);

            printBackButton = new NButton(SR.PrintBack);
            buttonSection.Add(printBackButton);

            printBothSidesButton = new NButton(SR.PrintBothSides);
            buttonSection.Add(printBothSidesButton);

            backButton = new NButton(SR.Back)
            {
                Margins = new NMargins(0, 0, 0, 4)
            };
            backButton.Click += args => BackButton_Click(args);

            innerControlPanel.Add(backButton, ENDockArea.Top);

            // The dock panel hands out space in the order children are added, so the back button's
            // panel takes the right edge first, the printer section the left, and the print
            // buttons the top of what remains.
            printerAndBackBtns.Add(innerControlPanel, ENDockArea.Right);
            printerAndBackBtns.Add(printerSection, ENDockArea.Left);
            printerAndBackBtns.Add(buttonSection, ENDockArea.Top);


            dockPanel.Add(printerAndBackBtns, ENDockArea.Right);
        }
    }
}
