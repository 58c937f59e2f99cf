/*
 * Builds the footer of a native window, with an OK/Cancel pair on the right and a "don't show
 * again" checkbox on the left, both collapsed at first. A button click writes that button's
 * WindowResult into the owning NativeWindowViewModel and then closes it. Cancel closes only when
 * the window content is an IView whose CanDestroy returns true. The controls are stored through
 * the base GetProperty/SetProperty pair.
 */
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.NativeWindow
{
    public class FooterViewModel : ViewModelBase
    {
        private NativeWindowViewModel nativeWindowViewModel;

        public FooterViewModel(NativeWindowViewModel nativeWindowViewModel)
        {
            this.nativeWindowViewModel = nativeWindowViewModel;

            OkCancel = new COkCancel(SR.Ok);
            OkCancel.Alignment = Nevron.Nov.Layout.ENRelativeAlignment.Near;

            // Both the buttons and the checkbox start collapsed, so other code has to make them
            // visible before they show.
            OkCancel.Visibility = Nevron.Nov.UI.ENVisibility.Collapsed;
            OkCancel.CancelButton.Click += CancelButton_Click;
            OkCancel.OkButton.Click += OkButton_Click;
            DontShowAgainCheckBox = new CCheckbox(SR.DontShowAgain) { Visibility = Nevron.Nov.UI.ENVisibility.Collapsed };

            LeftPanel = new CStackPanel() { Direction = Nevron.Nov.Layout.ENHVDirection.LeftToRight, VerticalPlacement = Nevron.Nov.Layout.ENVerticalPlacement.Center };
            RightPanel = new CStackPanel() { HorizontalPlacement = Nevron.Nov.Layout.ENHorizontalPlacement.Right };

            // With RightToLeft and LastItemFill, RightPanel (added first) sits at the right edge
            // and LeftPanel (added last) fills the width that is left.
            MainPanel = new CStackPanel()
            {
                UserClass = "WindowControlFooterContainer",
                Direction = Nevron.Nov.Layout.ENHVDirection.RightToLeft,
                FillMode = Nevron.Nov.Layout.ENStackFillMode.LastItemFill
            };

            LeftPanel.Add(DontShowAgainCheckBox);
            RightPanel.Add(OkCancel);

            MainPanel.Add(RightPanel);
            MainPanel.Add(LeftPanel);
        }
        #region --  Properties definition  --
        public COkCancel OkCancel
        {
            get { return GetProperty<COkCancel>(); }
            set { SetProperty(value); }
        }

        public CCheckbox DontShowAgainCheckBox
        {
            get { return GetProperty<CCheckbox>(); }
            set { SetProperty(value); }
        }

        public CStackPanel MainPanel
        {
            get { return GetProperty<CStackPanel>(); }
            set { SetProperty(value); }
        }

        public CStackPanel LeftPanel
        {
            get { return GetProperty<CStackPanel>(); }
            set { SetProperty(value); }
        }

        public CStackPanel RightPanel
        {
            get { return GetProperty<CStackPanel>(); }
            set { SetProperty(value); }
        }

        /// <summary>
        /// After this call an OK click no longer sets WindowResult or closes the window through
        /// this class.
        /// </summary>
        public void RemoveOkBtnCLickEvent()
        {
            OkCancel.OkButton.Click -= OkButton_Click;
        }
        #endregion --  Properties definition  --

        private void OkButton_Click(Nevron.Nov.Dom.NEventArgs arg)
        {
            // The result is set before Close so it is already in place while the window closes.
            nativeWindowViewModel.WindowResult = OkCancel.OkButton.WindowResult;
            nativeWindowViewModel.Close();
        }

        private void CancelButton_Click(Nevron.Nov.Dom.NEventArgs arg)
        {
            // If the content is not an IView, or CanDestroy returns false, the click does nothing
            // and the window stays open.
            if (nativeWindowViewModel.Content is IView view && view.CanDestroy())
            {
                nativeWindowViewModel.WindowResult = OkCancel.CancelButton.WindowResult;
                nativeWindowViewModel.Close();
            }
        }
    }
}
