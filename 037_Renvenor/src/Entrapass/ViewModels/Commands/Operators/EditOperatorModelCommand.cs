/*
 * Opens the operator window in Edit mode for the operator currently selected in the list, with
 * help key EditOperatorWindow. The window is owned by model.Owner, and its result is returned
 * asynchronously.
 */
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Configuration.Operators;
using Renvenor.Entrapass.ViewModels.Enums;

namespace Renvenor.Entrapass.ViewModels.Commands.Operators
{
    public class EditOperatorModelCommand : IAsyncModelCommand<OperatorsViewModel, WindowResultArgs>
    {
        public IAsyncData<WindowResultArgs> Apply(OperatorsViewModel model)
        {
            var radWindowService = ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>();
            // SelectedOperator is passed without a null check, so a selection must exist before
            // this runs.
            var viewModel = new OperatorWindowViewModel(model.SelectedOperator, ChildWindowMode.Edit)
                                {
                                    HelpKey = "EditOperatorWindow"
                                };
            return radWindowService.ShowDialogWindow(WindowType.OperatorActions, viewModel, model.Owner);
        }
    }
}
