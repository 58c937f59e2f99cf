/*
 * Builds and drives the right-click menu for inputs in hardware setup. BuildContextMenu creates
 * seven fixed entries, all disabled. Update then turns each one on or off from the supervision and
 * existence state of the selected inputs and from operator rights. ExecuteCommandAsync runs
 * whichever entry's Tag the caller passes back: supervision commands go straight to the input
 * service with the selected IDs, the temporary command first checks and then sends
 * TemporaryNoSupervisionTimer, and Edit in new tab resolves controller, site and connection before
 * opening an InputView tab. The timer setter and Update both write to menu items, so
 * BuildContextMenu must have run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Connections;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Inputs;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.ContextMenu;
using Renvenor.Entrapass.Web.UI.Helpers;
using Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Input;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.HardwareSetup.ContextMenus
{
    public class InputContextMenu : ContextMenuBase
    {
        /// <summary>
        /// Default duration of temporary no-supervision is ten seconds. It does not appear in the
        /// menu until the property setter runs, because the item starts with empty text.
        /// </summary>
        private TimeSpan _temporaryNoSupervisionTimer = new TimeSpan(0, 0, 10);

        public TimeSpan TemporaryNoSupervisionTimer
        {
            get => _temporaryNoSupervisionTimer;
            set
            {
                _temporaryNoSupervisionTimer = value;

                // With the default ten seconds the label ends in "(00:00:10)". The hh part holds
                // only hours within a day, so a duration of a day or more shows no days in the
                // label.
                TemporaryNoSupervision.Text = Resources.SR.InputNoSupervisionTemporarily + " (" + TemporaryNoSupervisionTimer.ToString(@"hh\:mm\:ss") + ")";
            }
        }

        public ContextMenuItemModel NormalSupervision { get; private set; }
        public ContextMenuItemModel ContinuousSupervision { get; private set; }
        public ContextMenuItemModel NoSupervision { get; private set; }
        public ContextMenuItemModel TemporaryNoSupervision { get; private set; }
        public ContextMenuItemModel FullStatus { get; private set; }
        public ContextMenuItemModel EditInNewTab { get; private set; }
        public ContextMenuSeperatorModel Separator { get; private set; }

        /// <summary>
        /// Each entry carries its InputCommandType as Tag so a click can be mapped back to
        /// ExecuteCommandAsync. Every entry starts disabled until Update runs. The order of Add
        /// calls is the list order, with the separator placed before Edit in new tab.
        /// </summary>
        protected override void BuildContextMenu()
        {
            ContextMenu = new List<ContextMenuItemModelBase>();

            NormalSupervision = new ContextMenuItemModel(Resources.SR.InputNormal) { Icon = CImageBoxVariable.CreateImageBox(ImageType.RadioButton), Tag = InputCommandType.NormalSupervision, Enabled = false };
            ContinuousSupervision = new ContextMenuItemModel(Resources.SR.InputContinuousSupervision) { Icon = CImageBoxVariable.CreateImageBox(ImageType.RadioButton), Tag = InputCommandType.ContinuousSupervision, Enabled = false };
            NoSupervision = new ContextMenuItemModel(Resources.SR.InputNosupervision) { Icon = CImageBoxVariable.CreateImageBox(ImageType.RadioButton), Tag = InputCommandType.NoSupervision, Enabled = false };
            // The label is left empty here and is filled in by the TemporaryNoSupervisionTimer
            // setter.
            TemporaryNoSupervision = new ContextMenuItemModel(string.Empty) { Icon = CImageBoxVariable.CreateImageBox(ImageType.Temporarily), Tag = InputCommandType.TemporaryNoSupervision, Enabled = false };
            FullStatus = new ContextMenuItemModel(Resources.SR.FullStatus) { Icon = CImageBoxVariable.CreateImageBox(ImageType.FullStatus), Tag = InputCommandType.FullStatus, Enabled = false };
            EditInNewTab = new ContextMenuItemModel(Resources.SR.EditInNewTab) { Icon = CImageBoxVariable.CreateImageBox(ImageType.Edit), Tag = InputCommandType.EditInNewTab, Enabled = false };
            Separator = new ContextMenuSeperatorModel();

            ContextMenu.Add(NormalSupervision);
            ContextMenu.Add(ContinuousSupervision);
            ContextMenu.Add(NoSupervision);
            ContextMenu.Add(TemporaryNoSupervision);
            ContextMenu.Add(FullStatus);
            ContextMenu.Add(Separator);
            ContextMenu.Add(EditInNewTab);
        }

        /// <summary>
        /// A supervision change needs every selected input to exist, and each mode is offered only
        /// if at least one input is in a state it would change. For example, one Normal and one
        /// Continuous input enable all three modes, while two Normal inputs leave Normal disabled.
        /// An empty selection enables Full status and Temporary, because Skip(1).Any() and the
        /// existence check both come out false.
        /// </summary>
        public void Update(IEnumerable<InputStateItemModel> inputStates)
        {
            var enableFullStatus = !inputStates.Skip(1).Any(); // 显示输入状态选项：选中一个设备（包括不存在的设备）时显示
            var isAnyNotExist = inputStates.Any(x => !x.InputExist);
            // This compares the nullable value directly, so an input with no supervision value
            // never matches here. The next two checks read null as the enum's zero value.
            var enableNormalSupervision = !isAnyNotExist && inputStates.Any(x => x.Supervision == InputSupervisionEnum.Temporary || x.Supervision == InputSupervisionEnum.Continuous);
            var enableNoSupervision = !isAnyNotExist && inputStates.Any(x => x.Supervision.GetValueOrDefault() == InputSupervisionEnum.Temporary || x.Supervision.GetValueOrDefault() == InputSupervisionEnum.Normal);
            var enableContinuousSupervision = !isAnyNotExist && inputStates.Any(x => x.Supervision.GetValueOrDefault() == InputSupervisionEnum.Normal || x.Supervision.GetValueOrDefault() == InputSupervisionEnum.Continuous);
            var enablTemporaryNoSupervision = !isAnyNotExist; // 显示临时不监管：选中所有都存在的设备

            NormalSupervision.Enabled = enableNormalSupervision;
            ContinuousSupervision.Enabled = enableContinuousSupervision;
            NoSupervision.Enabled = enableNoSupervision;
            TemporaryNoSupervision.Enabled = enablTemporaryNoSupervision;
            FullStatus.Enabled = enableFullStatus;

            // Edit in new tab needs a selection of at most one input, access to the hardware setup
            // menu and to inputs, and the Modify right on device inputs.
            EditInNewTab.Enabled = enableFullStatus && ApplicationContext.Current.SmartService.Operator.HardwareSetupMenu == AccessSimpleRights.Allowed && ApplicationContext.Current.SmartService.Operator.HardwareSetupInput == AccessSimpleRights.Allowed && ApplicationContext.Current.SmartService.Operator.DeviceInputRight.HasFlag(AccessExtendedRights.Modify);
        }

        /// <summary>
        /// Wraps the single id in a list and forwards it to the batch overload.
        /// </summary>
        public async Task ExecuteCommandAsync(int id, IReadOnlyDictionary<IComponent, InputStateItemModel> states, InputCommandType commandType, IView view, CancellationToken cancellationToken, Task<IComponent> inputTask)
        {
            await ExecuteCommandAsync(new List<int> { id }, states, commandType, view, cancellationToken, inputTask);
        }

        /// <summary>
        /// inputTask is awaited only for Edit in new tab. Full status uses only the first id, or 0
        /// when inputs is empty.
        /// </summary>
        public async Task ExecuteCommandAsync(IEnumerable<int> inputs, IReadOnlyDictionary<IComponent, InputStateItemModel> states, InputCommandType commandType, IView view, CancellationToken cancellationToken, Task<IComponent> inputTask)
        {
            switch (commandType)
            {
                case InputCommandType.NormalSupervision:
                    await NormalSupervisionAsync(inputs, cancellationToken);
                    break;
                case InputCommandType.ContinuousSupervision:
                    await ContinuousSupervisionAsync(inputs, cancellationToken);
                    break;
                case InputCommandType.NoSupervision:
                    await NoSupervisionAsync(inputs, cancellationToken);
                    break;
                case InputCommandType.TemporaryNoSupervision:
                    // If DeviceTemporaryTimerHelper rejects the timer, nothing is sent to the
                    // input service and an error about the allowed range is shown instead.
                    if (DeviceTemporaryTimerHelper.IsTemporaryTimerValid(TemporaryNoSupervisionTimer))
                    {
                        await NoSupervisionTemporaryAsync(inputs, cancellationToken);
                    }
                    else
                    {
                        view.IsBusy = false;

                        ApplicationContext.Current.WindowManager.ShowError(Resources.SR.Error, Resources.SR.TemporarySupervisionTimerMinMaxValue);
                    }

                    break;
                case InputCommandType.FullStatus:
                    view.IsBusy = false;
                    ContextMenus.ShowFullStatus(inputs.FirstOrDefault(), cancellationToken);
                    break;
                case InputCommandType.EditInNewTab:
                    var controllerId = 0;
                    // A siteId of -1 marks the site as not yet known so it can be filled from the
                    // controller below. The other IDs stay 0 when nothing resolves them.
                    var siteId = -1;
                    var connectionId = 0;
                    var inputModel = await inputTask;

                    // A field model supplies controller and site directly, with null becoming 0. A
                    // plain input model supplies only its ParentId as the controller and leaves
                    // siteId at -1. Any other type keeps the defaults.
                    switch (inputModel)
                    {
                        case InputFieldModel model:
                            controllerId = model.ControllerId.GetValueOrDefault();
                            siteId = model.SiteId.GetValueOrDefault();
                            break;
                        case InputModel model:
                            controllerId = model.ParentId;
                            break;
                    }

                    // This empty model is used when the operator may not view controllers and
                    // connections, so the tab opens with an empty controller model's name and
                    // connection 0.
                    var controllerModel = new ControllerModel();

                    if (ApplicationContext.Current.SmartService.Operator.DeviceControllerRight.HasFlag(AccessExtendedRights.View) && ApplicationContext.Current.SmartService.Operator.DeviceConnectionRight.HasFlag(AccessExtendedRights.View))
                    {
                        controllerModel = await ApplicationContext.Current.ControllerService.GetAsync(controllerId, cancellationToken);
                        var connections = await ApplicationContext.Current.ConnectionService.GetListOwnerAsync(inputModel.Id, ConnectionExtraFieldType.Name, cancellationToken);
                        // Takes the first connection that owns the input, or 0 when there is none.
                        connectionId = connections.FirstOrDefault()?.Id ?? 0;
                    }

                    // For example, an InputModel with ParentId 5 gets its site from controller 5's
                    // ParentId. Without view rights the site falls back to 0.
                    if (siteId < 0)
                    {
                        siteId = controllerModel.ParentId.GetValueOrDefault();
                    }

                    // The view is passed as a lambda that captures the resolved values, rather
                    // than being built here.
                    ApplicationContext.Current.MainTab.AddTabPage(ApplicationContext.Current.Menu.HardwareSetupMenu, () => new InputView(inputModel.Id, siteId, controllerId, controllerModel.PrimaryName, connectionId));

                    break;
            }
        }

        private Task NormalSupervisionAsync(IEnumerable<int> inputs, CancellationToken cancellationToken)
        {
            return ApplicationContext.Current.InputService.NormalSupervisionAsync(inputs, cancellationToken);
        }

        private Task ContinuousSupervisionAsync(IEnumerable<int> inputs, CancellationToken cancellationToken)
        {
            return ApplicationContext.Current.InputService.ContinuousSupervisionAsync(inputs, cancellationToken);
        }

        private Task NoSupervisionAsync(IEnumerable<int> inputs, CancellationToken cancellationToken)
        {
            return ApplicationContext.Current.InputService.NoSupervisionAsync(inputs, cancellationToken);
        }

        private Task NoSupervisionTemporaryAsync(IEnumerable<int> inputs, CancellationToken cancellationToken)
        {
            // TimeSpan is a value type, so the duration sent is the one current at call time; a
            // later change to the property does not alter this request.
            return ApplicationContext.Current.InputService.NoSupervisionTemporaryAsync(inputs, TemporaryNoSupervisionTimer, cancellationToken);
        }
    }
}
