/*
 * Builds a WinForms window from a NativeWindowViewModel and forwards the window's events to that
 * model. The constructor sizes and places the window, then docks the model's header at the top,
 * the OK/Cancel footer at the bottom and the content in the centre, all inside one widget host.
 * Activation, deactivation and minimising go to the model as they happen. On closing, the model
 * can cancel; once the window has closed, the model is told.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.NativeWindow;
using Renvenor.Entrapass.Web.UI.PlatformDependent;

namespace Renvenor.Entrapass.Web.UI.Host.PlatformDependent
{
    /// <summary>
    /// The window of one NativeWindowViewModel: its header, its content and, for OK/Cancel
    /// windows, its footer, in a widget host. Closing asks the model first.
    /// </summary>
    public class NativeWindowForm : Form, IWindow
    {
        /// <summary>
        /// Kept so OnResize can switch the maximize icon. OnResize can already run while the
        /// constructor sets the window state or size, before this is assigned, which is why it is
        /// used with ?.
        /// </summary>
        private readonly NativeWindowHeader header;

        public NativeWindowForm(NativeWindowViewModel model)
        {
            WindowModel = model;
            Text = model.TitleBar.Title;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = !model.Modal;
            // A missing or zero width or height opens the window maximised. For example, Width 800
            // with Height null gives height 0, so the window opens maximised and 800 is ignored.
            // Fractions are truncated, so 800.7 becomes 800.
            var width = (int)(model.Width ?? 0);
            var height = (int)(model.Height ?? 0);
            if (width == 0 || height == 0)
            {
                WindowState = FormWindowState.Maximized;
            }
            else
            {
                // The model's size applies to the client area, so the outer Width and Height
                // reported later are larger by the borders and caption.
                ClientSize = new Size(width, height);
            }

            // Both coordinates are needed. When they are present, Manual placement overrides the
            // CenterParent set above.
            if (model.XPosition != null && model.YPosition != null)
            {
                StartPosition = FormStartPosition.Manual;
                Location = new Point((int)model.XPosition.Value, (int)model.YPosition.Value);
            }

            var panel = new NDockPanel();
            header = new NativeWindowHeader(model);
            // Close goes through OnFormClosing, so the model can still cancel a close started from
            // the header.
            header.CloseWindow += (s, e) => Close();
            header.MinWindow += (s, e) => WindowState = FormWindowState.Minimized;
            // Toggles between maximised and normal; a minimised window also becomes maximised.
            header.MaxWindow += (s, e) => WindowState = WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
            header.Created();
            panel.Add(header.GetWidget(), ENDockArea.Top);
            if (model.OkCancel)
            {
                // The footer's OK/Cancel part is made visible only for OkCancel windows, and only
                // those windows get a footer at all.
                model.Footer.OkCancel.Visibility = ENVisibility.Visible;
                panel.Add(model.Footer.MainPanel, ENDockArea.Bottom);
            }

            // Content is optional; without it the centre of the dock panel stays empty.
            if (model.Content != null)
            {
                panel.Add(model.Content.GetWidget(), ENDockArea.Center);
            }

            Controls.Add(new NNovWidgetHost(panel) { Dock = DockStyle.Fill });
        }

        public NativeWindowViewModel WindowModel { get; set; }

        /// <summary>
        /// True when focus is inside this form or it is the application's active form.
        /// </summary>
        public bool IsActive => ContainsFocus || ActiveForm == this;

        public bool IsClosed { get; private set; }

        /// <summary>
        /// These are outer sizes, including borders, unlike the ClientSize taken from the model.
        /// </summary>
        public double WindowWidth => Width;

        public double WindowHeight => Height;

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            WindowModel.ActivateWindow();
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            WindowModel.DeactivateWindow();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (WindowModel == null)
            {
                return;
            }

            // Only minimising is reported to the model; a restore or maximise just updates the
            // header icon.
            if (WindowState == FormWindowState.Minimized)
            {
                WindowModel.MinimizedWindow();
            }

            header?.UpdateMaximizeIcon(WindowState == FormWindowState.Maximized ? Business.Models.WindowState.Maximized : Business.Models.WindowState.Normal);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // The model's answer replaces any Cancel value that FormClosing handlers set during
            // base.OnFormClosing.
            var closing = new CancelEventArgs();
            WindowModel.InvokeClosing(closing);
            e.Cancel = closing.Cancel;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // IsClosed is set before InvokeClosed, so the model's closed handlers already see the
            // window as closed.
            IsClosed = true;
            WindowModel.InvokeClosed();
        }
    }
}
