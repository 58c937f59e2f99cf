/*
 * Opens the operator window in Add mode for a brand-new operator, with help key AddOperatorWindow
 * and owned by model.Owner. It returns that window's result as async data.
 */
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Configuration.Operators;
using Renvenor.Entrapass.ViewModels.Enums;

namespace Renvenor.Entrapass.ViewModels.Commands.Operators
{
    public class AddOperatorModelCommand : IAsyncModelCommand<OperatorsViewModel, WindowResultArgs>
    {
        public IAsyncData<WindowResultArgs> Apply(OperatorsViewModel model)
        {
            // The new item wraps an empty OperatorInfoDTO, so every field starts at the DTO's
            // defaults until the window fills it in.
            var operatorInfo= new OperatorItemInfo(new OperatorInfoDTO());
            var radWindowService = ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>();
            var viewModel = new OperatorWindowViewModel(operatorInfo, ChildWindowMode.Add)
                                {
                                    HelpKey = "AddOperatorWindow"
                                };
            return radWindowService.ShowDialogWindow(WindowType.OperatorActions, viewModel, model.Owner);
        }
    }
}
