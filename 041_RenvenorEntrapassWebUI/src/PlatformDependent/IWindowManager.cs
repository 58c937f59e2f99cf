namespace Renvenor.Entrapass.Web.UI.PlatformDependent
{
    using System;
    using System.Collections.Generic;
    using NativeWindow;
    using Renvenor.Entrapass.Web.Business.Models;

    /// <summary>
    /// Opens and closes the native windows of the platform. The Show* messages and confirmations
    /// are modal: they return once the window is closed, with its WindowResult set.
    /// </summary>
    public interface IWindowManager
    {
        void Show(NativeWindowViewModel model);

        void Close(NativeWindowViewModel model);

        void MoveToCenter(NativeWindowViewModel model);

        /// <summary>
        /// The active window, or null when the main window is the active one.
        /// </summary>
        IWindow GetSelectedWindow();

        NativeWindowViewModel GetSelectedWindowModel();

        void SelectWindow(NativeWindowViewModel model);

        NativeWindowViewModel CreateCustomWindow(string title, IWidget content, double width, double height, bool modal);

        void ShowOk(string title, string description);

        void ShowError(string title, string description, string okText = null, double? width = null);

        void ShowWarning(string title, string description);

        void ShowDetailedError(string title, string description, Exception exception);

        void ShowCommunicationError(string description = null);

        void ShowComponentDoesNotExistModal();

        /// <summary>
        /// Builds the confirmation without showing it.
        /// </summary>
        NativeWindowViewModel GetOkCancelConfirmation(object icon, string title, string description, bool showPersonSupportBlock = false);

        NativeWindowViewModel ShowOkCancelConfirmation(object icon, string title, string description, bool showPersonSupportBlock = false);

        NativeWindowViewModel ShowDeleteConfirmation(object icon, string title, string description, bool showPersonSupportBlock = false);

        NativeWindowViewModel ShowWarningConfirmation(object icon, string title, string description, string okText, string cancelText,
            bool cancelAdditionalButton = false, bool showDontShowAgainCheckBox = false, bool hasYesNoFooterButtons = false);

        /// <summary>
        /// The open floating windows (undocked tab pages aside), as the operator space keeps them.
        /// </summary>
        IEnumerable<WindowCustomization> GetFloatingWindowOperatorSpace();

        void LoadOperatorSpaceFloatingWindows(IEnumerable<WindowCustomization> floatingWindows);

        /// <summary>
        /// Asks where to save the PDF, then writes the export there.
        /// </summary>
        void SavePdfFileDialog(ExportModel exportModel, bool isLandscape);
    }
}
