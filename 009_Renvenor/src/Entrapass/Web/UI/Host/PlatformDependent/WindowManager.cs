/*
 * Shows window view models as WinForms forms over the main window and keeps each open form in
 * NativeWindowList until it closes. Show moves itself onto the main window's thread, prepares the
 * view and skips models already open. It then shows the form modally or beside the owner. Close
 * and MoveToCenter find a form by its model and do nothing when it is absent. For the operator
 * space, GetFloatingWindowOperatorSpace records the open non-modal windows.
 * LoadOperatorSpaceFloatingWindows reopens those records through Show.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.Business.Models;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.NativeWindow;
using Renvenor.Entrapass.Web.UI.PlatformDependent;

namespace Renvenor.Entrapass.Web.UI.Host.PlatformDependent
{
    /// <summary>
    /// Opens one form per window model above the main window: modal windows block until closed,
    /// the others stay open beside it.
    /// </summary>
    public class WindowManager : WindowManagerBase
    {
        /// <summary>
        /// Owner of last resort for new forms, parent for centring, and the control whose thread
        /// every form must be created on.
        /// </summary>
        private readonly Form mainForm;

        public WindowManager(Form mainForm)
        {
            this.mainForm = mainForm;
        }

        public override void Show(NativeWindowViewModel model)
        {
            // A window asked for from another thread (a screen's timer) opens on the main window's.
            if (mainForm.InvokeRequired)
            {
                // Invoke blocks the calling thread until Show returns on the main thread; for a
                // modal window, that is after the dialog closes. Inside that call InvokeRequired
                // is false, so it does not loop.
                mainForm.Invoke(new Action(() => Show(model)));
                return;
            }

            if (model.Content is WindowViewBase windowView)
            {
                // The view receives its model and Showing before the duplicate check, so a model
                // shown twice still has Showing called again.
                windowView.NativeWindowViewModel = model;
                windowView.Showing();
            }

            // A model already shown is not opened twice.
            if (NativeWindowList.Any(w => w.WindowModel == model))
            {
                return;
            }

            var window = new NativeWindowForm(model);
            // Removing the form on FormClosed keeps the list limited to open forms, so a closed
            // model can be shown again later.
            window.FormClosed += (s, e) => NativeWindowList.Remove(window);
            NativeWindowList.Add(window);
            var owner = (Form)GetSelectedWindow() ?? mainForm;
            if (model.Modal)
            {
                // ShowDialog blocks until the form closes; the form is already listed, so Close
                // can find it meanwhile.
                window.ShowDialog(owner);
            }
            else
            {
                window.Show(owner);
            }
        }

        public override void Close(NativeWindowViewModel windowModel)
        {
            var window = NativeWindowList.FirstOrDefault(w => w.WindowModel == windowModel);
            window?.Close();
        }

        public override void MoveToCenter(NativeWindowViewModel model)
        {
            var window = (Form)NativeWindowList.FirstOrDefault(w => w.WindowModel == model);
            if (window == null)
            {
                return;
            }

            if (window.WindowState == FormWindowState.Minimized)
            {
                window.WindowState = FormWindowState.Normal;
            }

            var parent = (Form)GetSelectedWindow() ?? mainForm;
            // Integer centring over the parent: parent Left 100 and Width 1000 with window Width
            // 400 give 100 + 600 / 2 = 400.
            window.Location = new Point(parent.Left + (parent.Width - window.Width) / 2, parent.Top + (parent.Height - window.Height) / 2);
            model.XPosition = window.Left;
            model.YPosition = window.Top;
            window.Activate();
        }

        /// <summary>
        /// The open windows that are not modal, with their place, size, state and the type of
        /// their content.
        /// </summary>
        public override IEnumerable<WindowCustomization> GetFloatingWindowOperatorSpace()
        {
            // State is written as the enum name, which LoadOperatorSpaceFloatingWindows reads back
            // with ToEnum. Content holds the view's full type name, or null when the model has
            // none.
            return NativeWindowList.Where(w => !w.WindowModel.Modal && !w.IsClosed).Select(w => (Form)w).Select(window => new WindowCustomization
            {
                State = (window.WindowState == FormWindowState.Maximized ? Business.Models.WindowState.Maximized : window.WindowState == FormWindowState.Minimized ? Business.Models.WindowState.Minimized : Business.Models.WindowState.Normal).ToString(),
                Width = window.Width,
                Height = window.Height,
                XPosition = window.Left,
                YPosition = window.Top,
                Content = ((IWindow)window).WindowModel.Content?.GetType().FullName
            }).ToList();
        }

        /// <summary>
        /// Opens again the saved windows whose content is a view that can be created without
        /// arguments, at their saved place and size.
        /// </summary>
        public override void LoadOperatorSpaceFloatingWindows(IEnumerable<WindowCustomization> floatingWindows)
        {
            foreach (var floatingWindow in floatingWindows ?? Enumerable.Empty<WindowCustomization>())
            {
                // The type is looked up by full name only in IView's assembly. Names not found
                // there, or types that are not views or lack a parameterless constructor, are
                // skipped.
                var viewType = floatingWindow.Content == null ? null : typeof(IView).Assembly.GetType(floatingWindow.Content);
                if (viewType == null || !typeof(IView).IsAssignableFrom(viewType) || viewType.GetConstructor(Type.EmptyTypes) == null)
                {
                    continue;
                }

                // Each record gets a new model whose view is created by the factory, so Show's
                // duplicate check never skips it.
                Show(new NativeWindowViewModel(() => (IView)Activator.CreateInstance(viewType))
                {
                    Width = floatingWindow.Width,
                    Height = floatingWindow.Height,
                    XPosition = floatingWindow.XPosition,
                    YPosition = floatingWindow.YPosition,
                    WindowState = floatingWindow.State.ToEnum<Business.Models.WindowState>()
                });
            }
        }

        /// <summary>
        /// The save dialog of the UI library; the PDF is written where the operator chose.
        /// </summary>
        public override void SavePdfFileDialog(ExportModel exportModel, bool isLandscape)
        {
            var saveFileDialog = new NSaveFileDialog
            {
                FileTypes = new[] { new NFileDialogFileType(SR.PdfFiles, "pdf") },
                SelectedFilter = 0,
                DefaultFileName = exportModel.Title,
                DefaultExtension = "pdf",
                Title = SR.Save
            };
            // The export runs only when the operator confirms with OK; on cancel, exportModel.Path
            // is left as it was.
            saveFileDialog.Closed += result =>
            {
                if (result.Result == ENCommonDialogResult.OK)
                {
                    exportModel.Path = result.File.Path;
                    ApplicationContext.Current.ImportExportService.ExportToPDF(exportModel, isLandscape);
                }
            };
            saveFileDialog.RequestShow();
        }
    }
}
