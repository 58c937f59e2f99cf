/*
 * Shows a modal OK/Cancel dialog for editing one entry of a card holder's CardInfoLabelList, with
 * one text box for the primary-language name and one for the secondary.
 * OpenAdditionalInformationWindow is the way in, because the constructor is protected: it creates
 * the window through ViewManager, wraps it in a 397 by 235 NativeWindowViewModel and shows it. The
 * text boxes are filled from the entry at index. Nothing here writes the edits back, so the caller
 * reads them from the returned window's text boxes.
 */
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.NativeWindow;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder
{
    public class AdditionalInformationWindow : WindowViewBase
    {
        private CardHolderViewModel cardHolderViewModel;
        private int index;
        public NStackPanel mainPanel;
        private NLabel additionalInformation1Label;
        private NLabel additionalInformation2Label;
        /// <summary>
        /// Caps typed input in each text box at 60 characters.
        /// </summary>
        private const int LabelMaxLength = 60;

        protected AdditionalInformationWindow(int index, CardHolderViewModel cardHolderViewModel) : base(SR.AdditionalInformation)
        {
            this.Title = SR.EditInformationLabel;
            this.cardHolderViewModel = cardHolderViewModel;
            // index must be set before InitializeComponents, which reads CardInfoLabelList at that
            // position; an index out of range fails there.
            this.index = index;
            InitializeComponents();
        }

        public CTextBox AdditionalInformation1Textbox { get; set; }
        public CTextBox AdditionalInformation2Textbox { get; set; }

        protected override NWidget GetContentWidget()
        {
            return this.mainPanel;
        }

        public static AdditionalInformationWindow OpenAdditionalInformationWindow(int index, CardHolderViewModel cardHolderViewModel)
        {
            var window = ViewManager.Create(() => new AdditionalInformationWindow(index, cardHolderViewModel));
            var vm = new NativeWindowViewModel(window)
            {
                Modal = true,
                OkCancel = true,
                Width = 397,
                Height = 235
            };

            ApplicationContext.Current.WindowManager.Show(vm);
            return window;
        }

        private void InitializeComponents()
        {
            this.mainPanel = new NStackPanel();
            this.mainPanel.Padding = new NMargins(50, 10);
            this.mainPanel.HorizontalSpacing = 10;
            this.mainPanel.VerticalSpacing = 10;
            // Equal min and max widths of 397 pin the panel to the dialog width set in
            // OpenAdditionalInformationWindow.
            this.mainPanel.MinWidth = 397.Px2Dip();
            this.mainPanel.MaxWidth = 397.Px2Dip();

            this.additionalInformation1Label = new NLabel(SR.PrimaryLanguage);
            this.AdditionalInformation1Textbox = new CTextBox();
            this.AdditionalInformation1Textbox.MaxLength = LabelMaxLength;
            this.additionalInformation2Label = new NLabel(SR.SecondaryLanguage);
            this.AdditionalInformation2Textbox = new CTextBox();
            this.AdditionalInformation2Textbox.MaxLength = LabelMaxLength;

            this.mainPanel.Add(this.additionalInformation1Label);
            this.mainPanel.Add(this.AdditionalInformation1Textbox);
            this.mainPanel.Add(this.additionalInformation2Label);
            this.mainPanel.Add(this.AdditionalInformation2Textbox);

            this.AdditionalInformation1Textbox.Text = cardHolderViewModel.CardInfoLabelList[index].PrimaryName;
            this.AdditionalInformation2Textbox.Text = cardHolderViewModel.CardInfoLabelList[index].SecondaryName;
        }
    }

}
