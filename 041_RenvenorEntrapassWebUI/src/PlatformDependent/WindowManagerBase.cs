/*
 * Platform subclasses implement the abstract members that show, close and center native windows,
 * handle floating windows and save PDFs. The base builds NativeWindowViewModel instances for
 * messages, errors and confirmations and passes them to the abstract Show. Selection is read from
 * NativeWindowList. The confirmation helpers return the model they showed so the caller can
 * inspect it.
 */
namespace Renvenor.Entrapass.Web.UI.PlatformDependent
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Nevron.Nov.Graphics;
    using Nevron.Nov.UI;
    using NativeWindow;
    using Renvenor.Entrapass.Web.Business.Models;
    using Renvenor.Entrapass.Web.UI.Resources;

    /// <summary>
    /// The window manager's shared part: the list of open windows and the messages and
    /// confirmations built from the generic window views. Each platform opens, closes and places
    /// the native windows.
    /// </summary>
    public abstract class WindowManagerBase : IWindowManager
    {
        /// <summary>
        /// The open windows; the platform adds a window when it shows it and removes it once closed.
        /// </summary>
        protected IList<IWindow> NativeWindowList { get; } = new List<IWindow>();

        public abstract void Show(NativeWindowViewModel model);

        public abstract void Close(NativeWindowViewModel windowModel);

        public abstract void MoveToCenter(NativeWindowViewModel model);

        public abstract IEnumerable<WindowCustomization> GetFloatingWindowOperatorSpace();

        public abstract void LoadOperatorSpaceFloatingWindows(IEnumerable<WindowCustomization> floatingWindows);

        public abstract void SavePdfFileDialog(ExportModel exportModel, bool isLandscape);

        public virtual IWindow GetSelectedWindow()
        {
            // Picks the first window that is both active and not closed. When there is none it
            // returns null, and GetSelectedWindowModel then returns null through the
            // null-conditional operator.
            return NativeWindowList.FirstOrDefault(w => w.IsActive && !w.IsClosed);
        }

        public NativeWindowViewModel GetSelectedWindowModel()
        {
            return GetSelectedWindow()?.WindowModel;
        }

        public void SelectWindow(NativeWindowViewModel model)
        {
            // Matches on the model reference; a model with no open window is silently ignored.
            NativeWindowList.FirstOrDefault(w => w.WindowModel == model)?.Activate();
        }

        public NativeWindowViewModel CreateCustomWindow(string title, IWidget content, double width, double height, bool modal)
        {
            // Only builds the model and does not show it; the caller passes it to Show.
            return new NativeWindowViewModel(null, title, content) { Width = width, Height = height, Modal = modal };
        }

        public void ShowOk(string title, string description)
        {
            // Messages use the default OK text and width. Only ShowError lets the caller override
            // them.
            ShowMessage(title, description, CResources.Image_Various_ok_success_png, null, null);
        }

        public void ShowError(string title, string description, string okText = null, double? width = null)
        {
            ShowMessage(title, description, CResources.Image_Various_warning_error_small_png, okText, width);
        }

        public void ShowWarning(string title, string description)
        {
            ShowMessage(title, description, CResources.Image_Various_warning_warning_png, null, null);
        }

        public void ShowDetailedError(string title, string description, Exception exception)
        {
            // The view is created through a factory when the window needs it; unlike the simple
            // messages, both footer buttons stay visible.
            Show(new NativeWindowViewModel(() => new DetailedErrorWindowView(title, description, exception)) { Modal = true, OkCancel = true });
        }

        public void ShowCommunicationError(string description = null)
        {
            // A null description falls back to the could-not-connect text.
            ShowError(SR.CommunicationError, description ?? SR.CouldNotConnectToServer);
        }

        public void ShowComponentDoesNotExistModal()
        {
            ShowError(SR.Error, SR.NoResultsFound);
        }

        public NativeWindowViewModel GetOkCancelConfirmation(object icon, string title, string description, bool showPersonSupportBlock = false)
        {
            // The support block is the warning image beside the text; without it only the text shows.
            return new NativeWindowViewModel(showPersonSupportBlock
                ? () => new GenericConfirmationView(icon, title, description)
                : (Func<IView>)(() => new GenericConfirmationWindowView(icon, title, description)))
            {
                // Every confirmation is modal and has both OK and Cancel buttons; the Show helpers
                // below change only the labels and visibility.
                Modal = true,
                OkCancel = true
            };
        }

        public NativeWindowViewModel ShowOkCancelConfirmation(object icon, string title, string description, bool showPersonSupportBlock = false)
        {
            // Builds the model, shows it and returns the same model.
            var model = GetOkCancelConfirmation(icon, title, description, showPersonSupportBlock);
            Show(model);
            return model;
        }

        public NativeWindowViewModel ShowDeleteConfirmation(object icon, string title, string description, bool showPersonSupportBlock = false)
        {
            var model = GetOkCancelConfirmation(icon, title, description, showPersonSupportBlock);
            // Only the OK label changes, to the Delete text; the Cancel button keeps its defaults.
            model.Footer.OkCancel.OkButton.Content = new NLabel(SR.Delete);
            Show(model);
            return model;
        }

        public NativeWindowViewModel ShowWarningConfirmation(object icon, string title, string description, string okText, string cancelText,
            bool cancelAdditionalButton = false, bool showDontShowAgainCheckBox = false, bool hasYesNoFooterButtons = false)
        {
            // Always uses the variant with the support block, whatever the caller wants for the
            // other confirmations.
            var model = GetOkCancelConfirmation(icon, title, description, true);
            var okCancel = model.Footer.OkCancel;
            okCancel.OkButton.Content = new NLabel(okText);
            okCancel.CancelButton.Content = new NLabel(cancelText);
            // Cancel is visible only for an additional cancel button or a Yes/No footer. For
            // example, when both flags are false the window shows only the OK button.
            okCancel.CancelButton.Visibility = cancelAdditionalButton || hasYesNoFooterButtons ? ENVisibility.Visible : ENVisibility.Collapsed;
            if (hasYesNoFooterButtons)
            {
                // In Yes/No mode the two buttons return Yes and No instead of their default
                // results.
                okCancel.OkButton.WindowResult = ENWindowResult.Yes;
                okCancel.CancelButton.WindowResult = ENWindowResult.No;
            }

            // The flag is stored on the model, and the footer checkbox is shown or collapsed to
            // match it.
            model.DontShowAgainCheckBox = showDontShowAgainCheckBox;
            model.Footer.DontShowAgainCheckBox.Visibility = showDontShowAgainCheckBox ? ENVisibility.Visible : ENVisibility.Collapsed;
            Show(model);
            return model;
        }

        private void ShowMessage(string title, string description, NImage symbol, string okText, double? width)
        {
            // A null width is passed through unchanged; only ShowError supplies a value.
            var model = new NativeWindowViewModel(() => new GenericMessageView(title, description, symbol)) { Modal = true, OkCancel = true, Width = width };
            // A message has a single button, so Cancel is collapsed.
            model.Footer.OkCancel.CancelButton.Visibility = ENVisibility.Collapsed;
            if (okText != null)
            {
                model.Footer.OkCancel.OkButton.Content = new NLabel(okText);
            }

            Show(model);
        }
    }
}
