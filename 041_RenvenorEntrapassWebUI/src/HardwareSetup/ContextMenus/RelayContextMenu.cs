/*
 * Builds and drives the right-click menu for one or more relays in hardware setup.
 * BuildContextMenu creates six command items and a separator, all disabled, and it must run before
 * TemporaryActivateTimer is set or Update is called, since both write to those items. Update
 * enables items from the selected relays' states and the operator's rights. ExecuteCommandAsync
 * reads the item's Tag as a RelayCommandType and sends it to the relay service for the given ids,
 * shows full status, or opens a relay editor tab.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Connections;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Relays;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.ContextMenu;
using Renvenor.Entrapass.Web.UI.Helpers;
using Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Relay;
using Renvenor.Entrapass.Web.UI.Resources;
using System;
namespace Renvenor.Entrapass.Web.UI.HardwareSetup.ContextMenus
{
  public class RelayContextMenu : ContextMenuBase
  {
    /// <summary>
    /// Defaults to ten seconds, but the TemporaryActivate label stays empty until the setter below
    /// runs.
    /// </summary>
    private TimeSpan temporaryActivateTimer = new TimeSpan(0, 0, 10);

    public TimeSpan TemporaryActivateTimer
    {
      get => temporaryActivateTimer;
      set
      {
        temporaryActivateTimer = value;
        // Keeps the menu label in step with the duration that ActivateTemporaryAsync sends. The
        // custom format prints only the hours, minutes and seconds parts, so 10 seconds shows
        // "00:00:10" and 1 day 2 hours shows "02:00:00".
        TemporaryActivate.Text = SR.Temporarilyactivatedrelay + " (" + TemporaryActivateTimer.ToString("hh\\:mm\\:ss") + ")";
      }
    }

    public ContextMenuItemModel Activate { get; private set; }

    public ContextMenuItemModel Deactivate { get; private set; }

    public ContextMenuItemModel TemporaryActivate { get; private set; }

    public ContextMenuItemModel BackToSchedule { get; private set; }

    public ContextMenuItemModel FullStatus { get; private set; }

    public ContextMenuItemModel EditInNewTab { get; private set; }

    public ContextMenuSeperatorModel Separator { get; private set; }

    protected override void BuildContextMenu()
    {
      ContextMenu = new List<ContextMenuItemModelBase>();
      Activate = new ContextMenuItemModel(SR.ActivateRelay)
      {
        Icon = CImageBoxVariable.CreateImageBox(ImageType.Play),
        Tag = RelayCommandType.Activate,
        Enabled = false
      };
      Deactivate = new ContextMenuItemModel(SR.DeactivateRelay)
      {
        Icon = CImageBoxVariable.CreateImageBox(ImageType.Pause),
        Tag = RelayCommandType.Deactivate,
        Enabled = false
      };
      // The label is left empty here because the TemporaryActivateTimer setter writes it.
      TemporaryActivate = new ContextMenuItemModel(string.Empty)
      {
        Icon = CImageBoxVariable.CreateImageBox(ImageType.AccessRights),
        Tag = RelayCommandType.TemporaryActivate,
        Enabled = false
      };
      BackToSchedule = new ContextMenuItemModel(SR.RelayBackToSchedule)
      {
        Icon = CImageBoxVariable.CreateImageBox(ImageType.Refresh),
        Tag = RelayCommandType.BackToSchedule,
        Enabled = false
      };
      FullStatus = new ContextMenuItemModel(SR.FullStatus)
      {
        Icon = CImageBoxVariable.CreateImageBox(ImageType.IPv6),
        Tag = RelayCommandType.FullStatus,
        Enabled = false
      };
      EditInNewTab = new ContextMenuItemModel(SR.EditInNewTab)
      {
        Icon = CImageBoxVariable.CreateImageBox(ImageType.First),
        Tag = RelayCommandType.EditInNewTab,
        Enabled = false
      };
      Separator = new ContextMenuSeperatorModel();
      ContextMenu.Add(Activate);
      ContextMenu.Add(Deactivate);
      ContextMenu.Add(TemporaryActivate);
      ContextMenu.Add(BackToSchedule);
      ContextMenu.Add(FullStatus);
      ContextMenu.Add(Separator);
      ContextMenu.Add(EditInNewTab);
    }

    public void Update(IEnumerable<RelayStateItemModel> relayStates)
    {
      // True for zero or one item, because Skip(1) finds nothing in either case. With an empty
      // selection both FullStatus and EditInNewTab can be enabled.
      var isSingle = !relayStates.Skip(1).Any();
      // A single selected relay with RelayExist false disables every state-changing command, even
      // if the others exist.
      var anyMissing = relayStates.Any(d => !d.RelayExist);
      // Activate is enabled when at least one relay has a known state equal to the enum's default
      // value. A relay whose state is null does not count here.
      Activate.Enabled = !anyMissing && relayStates.Any(x =>
      {
        var state = x.State;
        var defaultState = default(RelayStateEnum);

        return state.GetValueOrDefault() == defaultState & state.HasValue;
      });
      // This is the exact negation of the Activate test, so a relay with a null or non-default
      // state enables Deactivate. In a mixed selection both items are enabled.
      Deactivate.Enabled = !anyMissing && relayStates.Any(x =>
      {
        var state = x.State;
        var defaultState = default(RelayStateEnum);

        return !(state.GetValueOrDefault() == defaultState & state.HasValue);
      });
      TemporaryActivate.Enabled = !anyMissing;
      BackToSchedule.Enabled = !anyMissing;
      FullStatus.Enabled = isSingle;
      // Editing needs a single selection, full rights on the hardware setup menu and on relays,
      // and the Edit flag on the device relay right.
      EditInNewTab.Enabled = isSingle && ApplicationContext.Current.SmartService.Operator.HardwareSetupMenu == AccessSimpleRights.All && ApplicationContext.Current.SmartService.Operator.HardwareSetupRelay == AccessSimpleRights.All && ApplicationContext.Current.SmartService.Operator.DeviceRelayRight.HasFlag(AccessExtendedRights.Edit);
    }

    public async Task ExecuteCommandAsync(
      int id,
      IReadOnlyDictionary<IComponent, RelayStateItemModel> states,
      RelayCommandType commandType,
      IView view,
      CancellationToken cancellationToken,
      Task<IComponent> relayTask)
    {
      // Wraps the single id in a one-element array so that every command goes through the
      // multi-relay overload.
      await ExecuteCommandAsync(new[] { id }, states, commandType, view, cancellationToken, relayTask);
    }

    public async Task ExecuteCommandAsync(
      IEnumerable<int> relays,
      IReadOnlyDictionary<IComponent, RelayStateItemModel> states,
      RelayCommandType commandType,
      IView view,
      CancellationToken cancellationToken,
      Task<IComponent> relayTask)
    {
      switch (commandType)
      {
        case RelayCommandType.Activate:
          await ActivateAsync(relays, cancellationToken);
          break;
        case RelayCommandType.Deactivate:
          await DeactivateAsync(relays, cancellationToken);
          break;
        case RelayCommandType.TemporaryActivate:
          // The timer is checked only when the command runs, not when the label is set. An invalid
          // value sends nothing and shows an error instead.
          if (DeviceTemporaryTimerHelper.IsTemporaryTimerValid(TemporaryActivateTimer))
          {
            await ActivateTemporaryAsync(relays, cancellationToken);
            break;
          }
          // Only this path and FullStatus clear view.IsBusy here. The service-call branches leave
          // it unchanged.
          view.IsBusy = false;
          ApplicationContext.Current.WindowManager.ShowError(SR.Error, SR.TemporaryActivationTimerMinMaxValue);
          break;
        case RelayCommandType.BackToSchedule:
          await BackToScheduleAsync(relays, cancellationToken);
          break;
        case RelayCommandType.FullStatus:
          view.IsBusy = false;
          // Only the first id is used, and FirstOrDefault gives 0 for an empty list.
          ContextMenus.ShowFullStatus(relays.FirstOrDefault(), cancellationToken);
          break;
        case RelayCommandType.EditInNewTab:
          var controllerId = 0;
          // -1 marks "no site found yet". A RelayFieldModel always overwrites it, with 0 if its
          // SiteId is null, so the controller fallback below only applies to plain RelayModel
          // results.
          var siteId = -1;
          var connectionId = 0;
          // relayTask is awaited only in this branch. Other commands never observe it.
          var relayModel = await relayTask;
          if (relayModel is RelayFieldModel relayFieldModel)
          {
            controllerId = relayFieldModel.ControllerId.GetValueOrDefault();
            siteId = relayFieldModel.SiteId.GetValueOrDefault();
          }
          else if (relayModel is RelayModel plainRelayModel)
            controllerId = plainRelayModel.ParentId;

          var controllerModel = new ControllerModel();
          // Without both View rights the controller and connection lookups are skipped, so the tab
          // opens with a blank ControllerModel and connection id 0.
          if (ApplicationContext.Current.SmartService.Operator.DeviceControllerRight.HasFlag(AccessExtendedRights.View) && ApplicationContext.Current.SmartService.Operator.DeviceConnectionRight.HasFlag(AccessExtendedRights.View))
          {
            controllerModel = await ApplicationContext.Current.ControllerService.GetAsync(controllerId, cancellationToken);
            var owner = await ApplicationContext.Current.ConnectionService.GetListOwnerAsync(relayModel.Id, ConnectionExtraFieldType.All, cancellationToken);
            // An empty owner list leaves connection id 0.
            connectionId = owner.FirstOrDefault()?.Id ?? 0;
          }
          if (siteId < 0)
            siteId = controllerModel.ParentId.GetValueOrDefault();
          ApplicationContext.Current.MainTab.AddTabPage(ApplicationContext.Current.Menu.HardwareSetupMenu, () => new RelayView(relayModel.Id, controllerModel.PrimaryName, siteId, connectionId));
          break;
      }
    }

    private Task ActivateAsync(
      IEnumerable<int> relays,
      CancellationToken cancellationToken)
    {
      return ApplicationContext.Current.RelayService.ActivateRelayAsync(relays, cancellationToken);
    }

    private Task DeactivateAsync(
      IEnumerable<int> relays,
      CancellationToken cancellationToken)
    {
      return ApplicationContext.Current.RelayService.DeactivateRelayAsync(relays, cancellationToken);
    }

    private Task BackToScheduleAsync(
      IEnumerable<int> relays,
      CancellationToken cancellationToken)
    {
      return ApplicationContext.Current.RelayService.RelayBackToScheduleAsync(relays, cancellationToken);
    }

    private Task ActivateTemporaryAsync(
      IEnumerable<int> relays,
      CancellationToken cancellationToken)
    {
      return ApplicationContext.Current.RelayService.ActivateRelayTemporaryAsync(relays, TemporaryActivateTimer, cancellationToken);
    }
  }
}
