using System.Windows;
using Indeed.Services;
using Renvenor.Sollevio.Framework;
using Renvenor.Sollevio.Framework.Interfaces.Commands;
using Renvenor.Sollevio.Framework.Services;
using Renvenor.Sollevio.ViewModels.Dialog;
using Renvenor.Sollevio.ViewModels.Enums;

namespace Renvenor.Sollevio.ViewModels.Commands.Enrollment
{
    /// <summary>
    /// Shows the warning dialog keyed "DeleteEnrollmentWindow", owned by the model's window. The
    /// caller reads WindowResult to tell confirm from cancel.
    /// </summary>
    internal class DeleteEnrollmentConfirmationCommand: IAsyncModelCommand<ViewModelBase, WindowResultArgs>
    {
        public Indeed.IAsyncData<WindowResultArgs> Apply(ViewModelBase model)
        {
            return ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>()
                .ShowDialogWindow(WindowType.DialogWindow,
                new DialogWindowViewModel(DialogWindowMode.Warning, "DeleteEnrollmentWindow"), 
                model.Owner);
        }
    }
}
