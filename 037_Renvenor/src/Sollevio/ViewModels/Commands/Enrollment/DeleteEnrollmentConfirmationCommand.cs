/*
 * Shows the warning dialog configured by the DeleteEnrollmentWindow string, with the model's Owner
 * as its owner, and returns the user's window result. DeleteEnrollmentCommand checks that result
 * for Cancel before deleting.
 */
using System.Windows;
using Indeed.Services;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Dialog;
using Renvenor.Entrapass.ViewModels.Enums;

namespace Renvenor.Entrapass.ViewModels.Commands.Enrollment
{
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
