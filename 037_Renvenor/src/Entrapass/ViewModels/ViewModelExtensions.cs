/*
 * Extension helpers shared by every ViewModelBase: a common LocalServices accessor, localized
 * string lookup with a default language, and a ready-made insufficient-privileges error dialog.
 */
using System.Reactive.Linq;
using System.Windows;
using Renvenor.Entrapass.Framework.Contexts;
using Renvenor.Entrapass.Framework.Resources;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Dialog;
using Renvenor.Entrapass.ViewModels.Enums;
using Indeed.Services;

namespace Renvenor.Entrapass.ViewModels
{
    public static class ViewModelExtensions
    {
        /// <summary>
        /// Created once at type initialization and shared by every view model. Services ignores its
        /// receiver and always returns this instance.
        /// </summary>
        private static readonly LocalServices LocalServices = new LocalServices();
        public static LocalServices Services(this ViewModelBase viewModel)
        {
            return LocalServices;
        }

        public static string GetResource(this ViewModelBase viewModel, string pageName, string control, string property = "Text", LanguageContext language = null)
        {
            // A null language falls back to LanguageContext.Instance, read at the time of each
            // call.
            if (language == null)
            {
                language = LanguageContext.Instance;
            }
            return pageName.GetResource(control, property, language.Current, control);
        }

        public static void DisplayInsuffisentPrivilegesAction(this ViewModelBase vm)
        {
            // The title, message and OK label all come from the "DialogWindow" resources in the
            // current language. The owner window is null, and the returned observable is
            // subscribed with SilentSubscribe rather than awaited.
            ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>().ShowDialogWindow(WindowType.DialogWindow, new DialogWindowViewModel(DialogWindowMode.Error, "DialogWindow".GetResource("InsuffisentPrivileges", "Content", LanguageContext.Instance.Current, ""), "DialogWindow".GetResource("InsuffisentPrivileges", "Title", LanguageContext.Instance.Current, ""), "DialogWindow".GetResource("OKButton", "Content", LanguageContext.Instance.Current, ""), ""), (Window)null, true).SilentSubscribe();
        }
    }
}
