/*
 * Builds a five-item menu for one watch list event, enables the items from that event and the
 * operator's menu rights, and runs the chosen item by opening a tab or a modal video window.
 * BuildContextMenu creates every item disabled and tagged with its EventListCommandType. Update
 * must run with an event before its menu is shown, and ExecuteCommandAsync takes the same event
 * together with the chosen command.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Events;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.ContextMenu;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Operation.Video;
using Renvenor.Entrapass.Web.UI.Operation.Video.VideoContent;

namespace Renvenor.Entrapass.Web.UI.HardwareSetup.ContextMenus
{
    /// <summary>
    /// Menu of a watch list event: open the screen of the event's component (the device, in the
    /// devices screen, selected) or card holder, its video (replay at the event's time, or live)
    /// or its map.
    /// </summary>
    public class EventListContextMenu : ContextMenuBase
    {
        public ContextMenuItemModel DisplayDevice { get; private set; }

        public ContextMenuItemModel DisplayCardholder { get; private set; }

        public ContextMenuItemModel DisplayPlayback { get; private set; }

        public ContextMenuItemModel DisplayLive { get; private set; }

        public ContextMenuItemModel DisplayMap { get; private set; }

        protected override void BuildContextMenu()
        {
            this.ContextMenu = new List<ContextMenuItemModelBase>();
            // All items start disabled, so nothing can be chosen until Update has seen an event.
            this.DisplayDevice = new ContextMenuItemModel(SR.DisplayDevice) { Tag = EventListCommandType.DisplayDevice, Enabled = false };
            this.DisplayCardholder = new ContextMenuItemModel(SR.DisplayCardholder) { Tag = EventListCommandType.DisplayCardholder, Enabled = false };
            this.DisplayPlayback = new ContextMenuItemModel(SR.DisplayReplay) { Icon = CImageBoxVariable.CreateImageBox(ImageType.PlayVideo), Tag = EventListCommandType.DisplayPlayback, Enabled = false };
            this.DisplayLive = new ContextMenuItemModel(SR.DisplayLive) { Icon = CImageBoxVariable.CreateImageBox(ImageType.Video), Tag = EventListCommandType.DisplayLive, Enabled = false };
            this.DisplayMap = new ContextMenuItemModel(SR.DisplayMap) { Icon = CImageBoxVariable.CreateImageBox(ImageType.Map), Tag = EventListCommandType.DisplayMap, Enabled = false };
            this.ContextMenu.Add(this.DisplayDevice);
            this.ContextMenu.Add(this.DisplayCardholder);
            this.ContextMenu.Add(this.DisplayPlayback);
            this.ContextMenu.Add(this.DisplayLive);
            this.ContextMenu.Add(this.DisplayMap);
        }

        /// <summary>
        /// Enables what the event names (a device as its first parameter, a card holder as its
        /// second, a video, a map) and the operator's menu rights allow.
        /// </summary>
        public void Update(EventInfoModel eventInfo)
        {
            var menu = ApplicationContext.Current.Menu;
            // For example, an event whose first parameter is a Relay with an id enables
            // DisplayDevice unless the devices menu right is Disable. A Cardholder as the first
            // parameter does not enable it.
            this.DisplayDevice.Enabled = eventInfo.Parameter1Id.HasValue && IsDevice(eventInfo.Parameter1Component)
                && menu.OperationDevicesMenu.OperatorRight != AccessSimpleRights.Disable;
            this.DisplayCardholder.Enabled = eventInfo.Parameter2Id.HasValue && eventInfo.Parameter2Component == ComponentType.Cardholder
                && menu.OperationCardholdersMenu.OperatorRight != AccessSimpleRights.Disable;
            // Replay and live need only a video id; unlike the other items, no menu right is
            // checked.
            this.DisplayPlayback.Enabled = eventInfo.VideoId.HasValue;
            this.DisplayLive.Enabled = eventInfo.VideoId.HasValue;
            this.DisplayMap.Enabled = eventInfo.GraphicId.HasValue && menu.OperationMapMenu.OperatorRight != AccessSimpleRights.Disable;
        }

        public async Task ExecuteCommandAsync(EventInfoModel eventInfo, EventListCommandType commandType, CancellationToken cancellationToken)
        {
            var context = ApplicationContext.Current;
            // A command type without a case does nothing.
            switch (commandType)
            {
                case EventListCommandType.DisplayDevice:
                    context.MainTab.AddTabPage(context.Menu.OperationDevicesMenu,
                        () => new Operation.Device.DeviceMainView(eventInfo.Parameter1Id.GetValueOrDefault(), eventInfo.Parameter1Component));
                    break;
                case EventListCommandType.DisplayCardholder:
                    context.MainTab.AddTabPage(context.Menu.OperationCardholdersMenu, () => new Operation.CardHolder.CardholderMainView());
                    break;
                case EventListCommandType.DisplayPlayback:
                    // Replay and live differ only in CameraMode; both pass the event's time and
                    // true.
                    await VideoReplayModalView.Show(eventInfo.VideoId.GetValueOrDefault(), CameraMode.Replay, eventInfo.EventDateTime, true);
                    break;
                case EventListCommandType.DisplayLive:
                    await VideoReplayModalView.Show(eventInfo.VideoId.GetValueOrDefault(), CameraMode.Live, eventInfo.EventDateTime, true);
                    break;
                case EventListCommandType.DisplayMap:
                    context.MainTab.AddTabPage(context.Menu.OperationMapMenu, () => new Operation.Maps.MapView(eventInfo.GraphicId.GetValueOrDefault()));
                    break;
            }

            await Task.CompletedTask;
        }

        /// <summary>
        /// Only doors, relays and inputs count as devices that the devices screen can open.
        /// </summary>
        private static bool IsDevice(ComponentType component)
            => component == ComponentType.Door || component == ComponentType.Relay || component == ComponentType.Input;
    }
}
