/*
 * Loads the full status of one component and shows it as an information dialog. The status lines
 * are joined with newlines, and the dialog's title and button text are looked up in the current
 * language. Once the load pipeline yields a value or fails, the model's busy flag is cleared and
 * the optional extra release callback is run.
 */
using Indeed.Services;
using Renvenor.Entrapass.Business.Queries.Components;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Contexts;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.Framework.Resources;
using Renvenor.Entrapass.ViewModels.Dialog;
using Renvenor.Entrapass.ViewModels.Enums;
using Renvenor.Entrapass.Entities;
using System;
using System.Linq;
using System.Reactive.Linq;

namespace Renvenor.Entrapass.ViewModels.Commands.Components
{
    public class ComponentFullStatusCommand : IModelCommand<ViewModelBase>
    {
        #region Private Fields

        private readonly string componentId;

        private readonly Action specificBusyRelease;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// specificBusyRelease is optional. When it is null, only the model's own IsBusy flag is
        /// reset.
        /// </summary>
        public ComponentFullStatusCommand(string componentId, Action specificBusyRelease = null)
        {
            this.componentId = componentId;
            this.specificBusyRelease = specificBusyRelease;
        }

        #endregion Public Constructors

        #region Public Methods

        public void Apply(ViewModelBase model)
        {
            new LoadComponentFullStatusQuery(componentId, model.RenvenorContext)
                .Execute()
                .AttachErrorHandling(model, true)
                .Cast<ComponentFullStatusDTO>()
                .Select(x => x.Items.Select(line => line.Status).Aggregate((status1, status2) => status1 + "\n" + status2))
                .Do(status =>
                    ServiceProvider.Instance.Resolve<IRadWindowService<WindowType>>().ShowDialogWindow<DialogWindowViewModel>(
                                WindowType.DialogWindow,
                            new DialogWindowViewModel(
                                DialogWindowMode.Information, status,
                            "FullStatusInformationWindow".GetResource("Dialog", "Title", LanguageContext.Instance.Current),
                            "FullStatusInformationWindow".GetResource("Dialog", "Button", LanguageContext.Instance.Current))).SilentSubscribe())
                .Subscribe(
                          _ =>
                                {
                                    model.IsBusy = false;
                                    if (specificBusyRelease != null)
                                    {
                                        specificBusyRelease();
                                    }
                                },
                          err =>
                                {
                                    model.IsBusy = false;
                                    if (specificBusyRelease != null)
                                    {
                                        specificBusyRelease();
                                    }
                                });
        }

        #endregion Public Methods
    }
}
