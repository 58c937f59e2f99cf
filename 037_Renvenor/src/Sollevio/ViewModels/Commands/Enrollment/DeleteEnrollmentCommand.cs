/*
 * Asks the user to confirm, then deletes the enrollment of one controller identified by its MAC
 * address. It reports through the boolean whether the deletion ran.
 */
using System.Reactive;
using System.Reactive.Linq;
using Indeed;
using Renvenor.Entrapass.Business.Queries.Enrollment;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Enums;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.ViewModels.Dialog;
using Renvenor.Entrapass.ViewModels.Enums;

namespace Renvenor.Entrapass.ViewModels.Commands.Enrollment
{
    public class DeleteEnrollmentCommand : IAsyncModelCommand<ViewModelBase, bool>
    {

        private readonly string _macAddress;


        public DeleteEnrollmentCommand(string controllerMacAddress)
        {
            _macAddress = controllerMacAddress;
        }

        public IAsyncData<bool> Apply(ViewModelBase model)
        {
            return new DeleteEnrollmentConfirmationCommand()
                .Apply(model)
                .SelectMany(result =>
                {
                    // Any window result other than Cancel counts as confirmation; Cancel yields
                    // false without calling the business command or setting IsBusy.
                    if (result.WindowResult == WindowResult.Cancel)
                        return AsyncData.Return(false);

                    model.IsBusy = true;
                    // The business command of the same name does the actual deletion. Its emitted
                    // value is discarded and mapped to true once it arrives.
                    return new Business.Commands.Enrollment.DeleteEnrollmentCommand(_macAddress,model.RenvenorContext)
                        .Execute()
                        .AttachErrorHandling(model)
                        .Select(_ => true )
                        .AsAsyncData();
                })
                .AsAsyncData();
        }
    }
}
