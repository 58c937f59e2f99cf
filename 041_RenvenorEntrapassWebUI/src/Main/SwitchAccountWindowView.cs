/*
 * Confirmation dialog shown before switching accounts: a message label above a "don't show again"
 * check box, stacked top to bottom. The static opener builds the view through the view manager,
 * wraps it in a modal OK/Cancel native window of 420 by 200, shows it through the window manager
 * and returns the view, so the caller keeps a reference to DisplaySwitchAccountWarning. Ticking
 * the box clears that flag, so the flag is always the inverse of the check box.
 */
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Main
{
    public class SwitchAccountWindowView : WindowViewBase
    {
        private NStackPanel mainLayout;
        private NCheckBox checkBox;

        /// <summary>
        /// Protected, so instances come from OpenSwitchAccountViewWindow; the components are built
        /// here so GetContentWidget has a panel to return.
        /// </summary>
        protected SwitchAccountWindowView()
            : base(Resources.SR.SwitchAccount)
        {
            Title = Resources.SR.SwitchAccountConfirmationTitle;
            InitializeComponents();
        }

        /// <summary>
        /// Starts true because the check box starts unchecked; CheckBox_CheckedChanged keeps the
        /// two opposite.
        /// </summary>
        public bool DisplaySwitchAccountWarning { get; set; } = true;

        protected override NWidget GetContentWidget()
        {
            return mainLayout;
        }

        private void CheckBox_CheckedChanged(NValueChangeEventArgs arg)
        {
            DisplaySwitchAccountWarning = !checkBox.Checked;
        }

        public static SwitchAccountWindowView OpenSwitchAccountViewWindow()
        {
            var createView = new System.Func<SwitchAccountWindowView>(() => new SwitchAccountWindowView());

            var view = ViewManager.Create(createView);
            var switchAccountWindow = new UI.NativeWindow.NativeWindowViewModel(view) {Modal = true, OkCancel = true, Width = 420, Height = 200};
            ApplicationContext.Current.WindowManager.Show(switchAccountWindow);
            return view;
        }

        private void InitializeComponents()
        {
            mainLayout = new NStackPanel
            {
                Direction = ENHVDirection.TopToBottom,
                VerticalPlacement = ENVerticalPlacement.Bottom,
                PreferredHeight = 65,
                VerticalSpacing = 10,
                Padding = new NMargins(30, 30, 30, 0),
            };

            var messageLabel = new NLabel
            {
                Text = Resources.SR.SwitchAccountConfirmationMessage,
                HorizontalPlacement = ENHorizontalPlacement.Left,
                PreferredWidth = 360,
                TextWrapMode = ENTextWrapMode.None,
            };

            checkBox = new NCheckBox(Resources.SR.DontShowAgain, false)
            {
                HorizontalPlacement = ENHorizontalPlacement.Left,
            };
            checkBox.CheckedChanged += CheckBox_CheckedChanged;

            mainLayout.Add(messageLabel);
            mainLayout.Add(checkBox);
        }
    }
}
