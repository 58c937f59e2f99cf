/*
 * Builds the watchlist management view. It has a scrollable column with a "System" row holding an
 * eye toggle, followed by four expand/collapse groups (doors, relays, inputs, intrusion
 * components), each wrapping a stack panel of device item controls. The constructor builds the
 * widget tree and subscribes one added handler and one removed handler to six operator-space
 * monitored collections. Created then fetches e-mail subscriptions once, fills the groups from the
 * monitored collections and drops the subscription list. Every add, remove, fill or toggle ends in
 * CheckDeviceListVisibility, which hides empty groups and sets the view model's no-device label
 * flag; layout updates resize rows and panels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nevron.Nov.DataStructures;
using Nevron.Nov.Dom;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Emails;
using Renvenor.Entrapass.Web.Business.Models;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.ExpandCollapse;
using Renvenor.Entrapass.Web.UI.Main.Watchlist.Controls.ManageDeviceList;
using Renvenor.Entrapass.Web.UI.Main.Watchlist.Views;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Main.Watchlist.Controls
{
    /// <summary>
    /// Class ManageEventsControl.
    /// Implements the <see cref="ControlBase" />
    /// </summary>
    /// <seealso cref="ControlBase" />
    public class ManageEventsControl : ControlBase
    {
        /// <summary>
        /// Supplies the operator rights, the WatchSystemEvent flag and the NoDeviceLabelVisibility
        /// flag this control writes to.
        /// </summary>
        private readonly WatchlistViewModel watchlistViewModel;
        /// <summary>
        /// Set on the first Created call so the e-mail fetch and the initial panel fill happen only
        /// once per instance.
        /// </summary>
        private bool dataLoaded;

        #region Private Fields

        private NStackPanel mainPanel;
        private NStackPanel noDevicePanel;
        private CH3Label noDeviceLabel;
        private NStackPanel doorListPanel;
        private NStackPanel relayListPanel;
        private NStackPanel inputListPanel;
        private NStackPanel systemPanel;
        private NStackPanel panelComponentPanel;
        private NLabel systemLabel;
        private NStackPanel watchEventPanel;
        /// <summary>
        /// Starts empty, is replaced by the fetched subscriptions in Created, and is set to null
        /// after the initial fill. Items created later by AddedToMonitored therefore always get
        /// EmailNotification false.
        /// </summary>
        private IEnumerable<EmailComponentModel> emailNotificationList = new List<EmailComponentModel>();
        private NImageBox watchEventToggle;
        private ExpandCollapseControl doorExpandCollapseControl;
        private ExpandCollapseControl relayExpandCollapseControl;
        private ExpandCollapseControl inputExpandCollapseControl;
        private ExpandCollapseControl panelComponentExpandCollapseControl;
        private NStackPanel expandCollapseContainer;

        #endregion Private Fields

        #region Private Properties

        /// <summary>
        /// Hosts expandCollapseContainer with vertical scrolling only; its size is bound by
        /// formulas in InitializeComponents.
        /// </summary>
        private NScrollContent scrollContent;

        #endregion Private Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ManageEventsControl"/> class.
        /// </summary>
        /// <param name="watchlistViewModel">The watchlist view model.</param>
        public ManageEventsControl(WatchlistViewModel watchlistViewModel)
        {
            // Must be assigned before InitializeComponents and the icon choice below, because both
            // read the view model.
            this.watchlistViewModel = watchlistViewModel;

            this.InitializeComponents();

            // Each collection type uses the same two handlers, which dispatch on the event's
            // ComponentType and SubComponentType instead of on the sender.
            ApplicationContext.Current.OperatorSpace.Doors.AddedToMonitored += this.AddedToMonitored;
            ApplicationContext.Current.OperatorSpace.Relays.AddedToMonitored += this.AddedToMonitored;
            ApplicationContext.Current.OperatorSpace.Inputs.AddedToMonitored += this.AddedToMonitored;
            ApplicationContext.Current.OperatorSpace.Partitions.AddedToMonitored += this.AddedToMonitored;
            ApplicationContext.Current.OperatorSpace.Zones.AddedToMonitored += this.AddedToMonitored;
            ApplicationContext.Current.OperatorSpace.VirtualKeypads.AddedToMonitored += this.AddedToMonitored;
            ApplicationContext.Current.OperatorSpace.Doors.RemovedFromMonitored += this.RemovedFromMonitored;
            ApplicationContext.Current.OperatorSpace.Relays.RemovedFromMonitored += this.RemovedFromMonitored;
            ApplicationContext.Current.OperatorSpace.Inputs.RemovedFromMonitored += this.RemovedFromMonitored;
            ApplicationContext.Current.OperatorSpace.Partitions.RemovedFromMonitored += this.RemovedFromMonitored;
            ApplicationContext.Current.OperatorSpace.Zones.RemovedFromMonitored += this.RemovedFromMonitored;
            ApplicationContext.Current.OperatorSpace.VirtualKeypads.RemovedFromMonitored += this.RemovedFromMonitored;

            // Sets the initial icon from the saved flag: the plain eye image means system events
            // are watched, and the _30 variant means they are not, matching
            // WatchEventToggle_MouseUp.
            if (this.watchlistViewModel.WatchSystemEvent)
            {
                this.watchEventToggle.Image = CResources.Image_Various_eye_open_normal_small_png;
            }
            else
            {
                this.watchEventToggle.Image = CResources.Image_Various_eye_open_normal_30_small_png;
            }
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Called when [created].
        /// </summary>
        public override async void Created()
        {
            // The base call runs before the one-time load, so it happens on every Created call.
            base.Created();

            // Created can run more than once, but the e-mail list is fetched and the device list
            // panels are filled only the first time.
            if (!this.dataLoaded)
            {
                this.dataLoaded = true;

                // The busy state covers only the e-mail fetch; it is cleared before the panels are
                // filled.
                this.View.IsBusy = true;

                try
                {
                    // Subscriptions are requested only when the operator has Normal e-mail rights;
                    // otherwise the list stays empty and no item is marked as subscribed.
                    if (this.watchlistViewModel.Operator.EmailNotification == AccessSimpleRights.Normal)
                    {
                        this.emailNotificationList = await ApplicationContext.Current.EmailNotificationService.GetListAsync(this.CancellationToken);
                    }
                }
                catch (SmartServiceExceptionBase)
                {
                    // If the service fails, the operator's e-mail right in the view model is set
                    // to None and the list keeps its empty initial value. On cancellation the list
                    // also stays empty but the rights are unchanged.
                    this.watchlistViewModel.Operator.EmailNotification = AccessSimpleRights.None;
                }
                catch (OperationCanceledException)
                {
                }

                this.View.IsBusy = false;

                // Runs even after a failed or cancelled fetch, so devices are always listed; only
                // the e-mail marks are missing.
                this.FillDeviceListPanel();
                // The list is only needed while the initial items are built; see the field comment
                // for the effect on later items.
                this.emailNotificationList = null;
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Runs only for an expanded group. Each NPairBox row narrower than its desired width gets
        /// a MinHeight of its desired height capped at 34, for example 50 becomes 34 and 28 stays
        /// 28. Rows that fit get 19. Children of other types are skipped, and ToArray iterates a
        /// snapshot of the children.
        /// </summary>
        private void ManageListChanged(ExpandCollapseControl expandCollapseControl, NStackPanel nStackPanel)
        {
            if (expandCollapseControl.Expanded)
            {
                foreach (var item in nStackPanel.GetChildren().ToArray())
                {
                    if (item is NPairBox cell)
                    {
                        if (cell.Width < cell.DesiredWidth)
                        {
                            if (cell.DesiredHeight > 34)
                            {
                                cell.MinHeight = 34;
                            }
                            else
                            {
                                cell.MinHeight = cell.DesiredHeight;
                            }
                        }
                        else
                        {
                            cell.MinHeight = 19;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the widget.
        /// </summary>
        /// <returns>Nevron.Nov.UI.NWidget.</returns>
        public override NWidget GetWidget()
        {
            // The root stack panel holding the scroll content; this is what the host places on
            // screen.
            return this.mainPanel;
        }

        /// <summary>
        /// Builds items straight from each monitored collection. Doors, relays and inputs use the
        /// default SubComponentType.Unknown. Partitions, virtual keypads and zones all go into the
        /// single intrusion component panel, in that order, with their subcomponent type. Unlike
        /// AddedToMonitored, no empty placeholder panel is inserted here.
        /// </summary>
        private void FillDeviceListPanel()
        {
            foreach (var door in ApplicationContext.Current.OperatorSpace.Doors.MonitoredDeviceCollection)
            {
                var widget = this.CreateManageViewItem(door.DeviceID, door.DeviceName, ApplicationContext.Current.OperatorSpace.Doors.ComponentType);
                this.doorListPanel.Add(widget);
            }

            foreach (var relay in ApplicationContext.Current.OperatorSpace.Relays.MonitoredDeviceCollection)
            {
                var widget = this.CreateManageViewItem(relay.DeviceID, relay.DeviceName, ApplicationContext.Current.OperatorSpace.Relays.ComponentType);
                this.relayListPanel.Add(widget);
            }

            foreach (var input in ApplicationContext.Current.OperatorSpace.Inputs.MonitoredDeviceCollection)
            {
                var widget = this.CreateManageViewItem(input.DeviceID, input.DeviceName, ApplicationContext.Current.OperatorSpace.Inputs.ComponentType);
                this.inputListPanel.Add(widget);
            }

            foreach (var input in ApplicationContext.Current.OperatorSpace.Partitions.MonitoredDeviceCollection)
            {
                var widget = this.CreateManageViewItem(input.DeviceID, input.DeviceName, ApplicationContext.Current.OperatorSpace.Partitions.ComponentType, ApplicationContext.Current.OperatorSpace.Partitions.SubComponentType);
                this.panelComponentPanel.Add(widget);
            }

            foreach (var input in ApplicationContext.Current.OperatorSpace.VirtualKeypads.MonitoredDeviceCollection)
            {
                var widget = this.CreateManageViewItem(input.DeviceID, input.DeviceName, ApplicationContext.Current.OperatorSpace.VirtualKeypads.ComponentType, ApplicationContext.Current.OperatorSpace.VirtualKeypads.SubComponentType);
                this.panelComponentPanel.Add(widget);
            }

            foreach (var input in ApplicationContext.Current.OperatorSpace.Zones.MonitoredDeviceCollection)
            {
                var widget = this.CreateManageViewItem(input.DeviceID, input.DeviceName, ApplicationContext.Current.OperatorSpace.Zones.ComponentType, ApplicationContext.Current.OperatorSpace.Zones.SubComponentType);
                this.panelComponentPanel.Add(widget);
            }

            // Shows the groups that received items and updates the no-device label once, after all
            // six collections are processed.
            this.CheckDeviceListVisibility();
        }

        /// <summary>
        /// Shared by all six collections. The item widget is built before the switch, so for an
        /// intrusion component whose subtype is not partition, zone or virtual keypad, the widget
        /// is created but never added.
        /// </summary>
        private async void AddedToMonitored(object sender, MonitoredCollectionChangedEventArgs e)
        {
            var widget = this.CreateManageViewItem(e);
            switch (e.ComponentType)
            {
                case ComponentType.Door:
                    // An empty stack panel goes in before the first item of a group. It has no int
                    // Tag, so RemovedFromMonitored never matches it; it goes with the group's last
                    // device.
                    if (this.doorListPanel.Count == 0)
                    {
                        this.doorListPanel.Add(new NStackPanel());
                    }

                    this.doorListPanel.Add(widget);

                    break;

                case ComponentType.Input:
                    if (this.inputListPanel.Count == 0)
                    {
                        this.inputListPanel.Add(new NStackPanel());
                    }

                    this.inputListPanel.Add(widget);

                    break;

                case ComponentType.Relay:
                    if (this.relayListPanel.Count == 0)
                    {
                        this.relayListPanel.Add(new NStackPanel());
                    }

                    this.relayListPanel.Add(widget);

                    break;

                case ComponentType.IntrusionComponent:
                    // Only these three subtypes are placed in the intrusion component panel; any
                    // other subtype leaves the panels unchanged.
                    if (e.SubComponentType == SubComponentType.Partition || e.SubComponentType == SubComponentType.Zone || e.SubComponentType == SubComponentType.VirtualKeypad)
                    {
                        if (this.panelComponentPanel.Count == 0)
                        {
                            this.panelComponentPanel.Add(new NStackPanel());
                        }

                        this.panelComponentPanel.Add(widget);
                    }

                    break;
            }

            // Needed so a group that just got its first item becomes visible and the no-device
            // label is hidden.
            this.CheckDeviceListVisibility();
        }

        /// <summary>
        /// All four checks always run, with no short-circuit, because each call also sets the
        /// visibility of its own group's accordion.
        /// </summary>
        private void CheckDeviceListVisibility()
        {
            var elementCount = 0;
            if (this.ExpandCollapseIsVisible(this.doorListPanel))
            {
                elementCount++;
            }

            if (this.ExpandCollapseIsVisible(this.relayListPanel))
            {
                elementCount++;
            }

            if (this.ExpandCollapseIsVisible(this.inputListPanel))
            {
                elementCount++;
            }

            if (this.ExpandCollapseIsVisible(this.panelComponentPanel))
            {
                elementCount++;
            }

            // The label is hidden when any group has children or when system events are watched.
            // For example, with every group empty and WatchSystemEvent true, the label stays
            // hidden.
            if (elementCount > 0 || this.watchlistViewModel.WatchSystemEvent)
            {
                this.watchlistViewModel.NoDeviceLabelVisibility = false;
            }
            else
            {
                this.watchlistViewModel.NoDeviceLabelVisibility = true;
            }
        }

        /// <summary>
        /// Counts every child, including the empty placeholder. The cast assumes the panel's third
        /// ancestor is an NAccordion, which is the structure built inside ExpandCollapseControl;
        /// any other tree makes the cast throw.
        /// </summary>
        private bool ExpandCollapseIsVisible(NStackPanel deviceListPanel)
        {
            if (deviceListPanel.GetChildren().Count > 0)
            {
                ((NAccordion)deviceListPanel.ParentNode.ParentNode.ParentNode).Visibility = ENVisibility.Visible;
                // True means this group has at least one child and its accordion is now shown.
                return true;
            }
            else
            {
                ((NAccordion)deviceListPanel.ParentNode.ParentNode.ParentNode).Visibility = ENVisibility.Collapsed;
                // False means this group is empty and its accordion is now collapsed out of the
                // layout.
                return false;
            }
        }

        private async void RemovedFromMonitored(object sender, MonitoredCollectionChangedEventArgs e)
        {
            // Default for component types not handled below. It is a fresh widget with no int Tag,
            // so the loop matches nothing and only the visibility check runs.
            NNode[] items = new NNode[] { new NWidget() };
            switch (e.ComponentType)
            {
                case ComponentType.Door:
                    items = this.doorListPanel.GetChildren().Items;
                    break;

                case ComponentType.Input:
                    items = this.inputListPanel.GetChildren().Items;
                    break;

                case ComponentType.Relay:
                    items = this.relayListPanel.GetChildren().Items;
                    break;

                case ComponentType.IntrusionComponent:
                    if (e.SubComponentType == SubComponentType.Partition || e.SubComponentType == SubComponentType.Zone || e.SubComponentType == SubComponentType.VirtualKeypad)
                    {
                        // Same subtype filter as AddedToMonitored, so removals look only in the
                        // panel that additions would have used.
                        items = this.panelComponentPanel.GetChildren().Items;
                    }

                    break;
            }

            // Items is read once before the loop, so removing a matched child does not change the
            // sequence being iterated.
            foreach (var item in items)
            {
                // Matches children whose Tag is an int equal to the removed device id. Children
                // without an int Tag, such as the placeholder, never match.
                if (item.Tag is int tag)
                {
                    if (e.DeviceId == tag)
                    {
                        // The parent is kept before the child is detached so the leftover-children
                        // check below can still run on it.
                        var parent = item.ParentNode;
                        item.ParentNode.RemoveChild(item);
                        // Reads the rights from the smart service operator, not from the view
                        // model operator that Created may downgrade. The subscription is deleted
                        // by device id.
                        if (ApplicationContext.Current.SmartService.Operator.EmailNotification == AccessSimpleRights.Normal)
                        {
                            try
                            {
                                // Any failure from the delete is ignored because the row is
                                // already gone from the panel; the UI removal does not wait on the
                                // server result.
                                await ApplicationContext.Current.EmailNotificationService.DeleteAsync(e.DeviceId, this.CancellationToken);
                            }
                            catch (OperationCanceledException)
                            {
                                // task was cancelled, do nothing
                            }
                            catch (ComponentDoesNotExistException)
                            {
                                // item no longer exists, so do nothing
                            }
                            catch (SmartServiceExceptionBase)
                            {
                                // the item is already removed from the list
                            }
                        }

                        // This runs when no device item is left in the parent, so
                        // RemoveAllChildren removes any remaining empty placeholder.
                        if (parent.GetChildren().Items.All(c => !(c.Tag is int)))
                        {
                            parent.RemoveAllChildren();
                        }
                    }
                }
            }

            // Collapses the group if removal left it empty and may show the no-device label again.
            this.CheckDeviceListVisibility();
        }

        /// <summary>
        /// Flips WatchSystemEvent and swaps the icon to match, using the same image pairing as the
        /// constructor.
        /// </summary>
        private void WatchEventToggle_MouseUp(NMouseButtonEventArgs arg)
        {
            if (this.watchlistViewModel.WatchSystemEvent)
            {
                this.watchEventToggle.Image = CResources.Image_Various_eye_open_normal_30_small_png;
                this.watchlistViewModel.WatchSystemEvent = false;
            }
            else
            {
                this.watchEventToggle.Image = CResources.Image_Various_eye_open_normal_small_png;
                this.watchlistViewModel.WatchSystemEvent = true;
            }

            // Switching system events off with no monitored devices makes the no-device label
            // visible.
            this.CheckDeviceListVisibility();
        }

        #endregion Private Methods

        #region Implementation

        /// <summary>
        /// Initializes the components.
        /// </summary>
        private void InitializeComponents()
        {
            // The four device list panels share a style and FitMode LastItem; only their content
            // and their group title differ.
            this.mainPanel = new NStackPanel { Direction = ENHVDirection.TopToBottom, UserClass = "WatchListMainPanel" };
            this.doorListPanel = new NStackPanel { Direction = ENHVDirection.TopToBottom, UserClass = "WatchListCollapsePanel", FitMode = ENStackFitMode.LastItem };
            this.relayListPanel = new NStackPanel { Direction = ENHVDirection.TopToBottom, UserClass = "WatchListCollapsePanel", FitMode = ENStackFitMode.LastItem };
            this.inputListPanel = new NStackPanel { Direction = ENHVDirection.TopToBottom, UserClass = "WatchListCollapsePanel", FitMode = ENStackFitMode.LastItem };
            // Lays the label and toggle side by side, with FillMode First giving spare width to
            // the label.
            this.systemPanel = new NStackPanel { Direction = ENHVDirection.LeftToRight, FillMode = ENStackFillMode.First, UserClass = "Separator" };
            this.panelComponentPanel = new NStackPanel { Direction = ENHVDirection.TopToBottom, UserClass = "WatchListCollapsePanel", FitMode = ENStackFitMode.LastItem };

            this.systemPanel.AddUserClass("WatchListSystemPanel");
            this.systemLabel = new NLabel(SR.System);
            // RightToLeft with Fit keeps the toggle against the right edge of the System row.
            this.watchEventPanel = new NStackPanel { Direction = ENHVDirection.RightToLeft, HorizontalPlacement = ENHorizontalPlacement.Fit };

            // Fixed at 18 by 18 pixels. The starting image is the unwatched variant, and the
            // constructor replaces it right away from the view model flag.
            this.watchEventToggle = new NImageBox(CResources.Image_Various_eye_open_normal_30_small_png) { PreferredSize = new Nevron.Nov.Graphics.NSize(18, 18) };
            this.watchEventToggle.MouseUp += this.WatchEventToggle_MouseUp;
            this.watchEventPanel.Add(this.watchEventToggle);
            this.systemPanel.Add(this.systemLabel);
            this.systemPanel.Add(this.watchEventPanel);

            // Each group wraps its list panel in an ExpandCollapseControl. The list panel's third
            // ancestor must be the accordion cast in ExpandCollapseIsVisible.
            this.doorExpandCollapseControl = this.CreateControl<ExpandCollapseControl>(() => new ExpandCollapseControl(SR.Doors, this.doorListPanel, true));
            this.relayExpandCollapseControl = this.CreateControl<ExpandCollapseControl>(() => new ExpandCollapseControl(SR.Relays, this.relayListPanel, true));
            this.inputExpandCollapseControl = this.CreateControl<ExpandCollapseControl>(() => new ExpandCollapseControl(SR.Inputs, this.inputListPanel, true));
            this.panelComponentExpandCollapseControl = this.CreateControl<ExpandCollapseControl>(() => new ExpandCollapseControl(SR.IntrusionComponents, this.panelComponentPanel, true));
            // Every group starts hidden and becomes visible only once CheckDeviceListVisibility
            // finds children in it.
            this.doorExpandCollapseControl.GetWidget().Visibility = ENVisibility.Collapsed;
            this.relayExpandCollapseControl.GetWidget().Visibility = ENVisibility.Collapsed;
            this.inputExpandCollapseControl.GetWidget().Visibility = ENVisibility.Collapsed;
            this.panelComponentExpandCollapseControl.GetWidget().Visibility = ENVisibility.Collapsed;
            this.expandCollapseContainer = new NStackPanel { Direction = ENHVDirection.TopToBottom, UserClass = "WatchListExpandCollapseContainer" };

            this.scrollContent = new CScrollContent()
            {
                HorizontalPlacement = ENHorizontalPlacement.Fit,
                VScrollMode = ENScrollMode.WhenNeeded,
                HScrollMode = ENScrollMode.Never,
                Content = this.expandCollapseContainer,
                Visibility = ENVisibility.Visible,
                UserClass = "WatchListScrollContent",
            };

            // Adds 15 on each side and 5 at the top around the System row and the groups.
            this.expandCollapseContainer.Padding = new Nevron.Nov.Graphics.NMargins(15, 5, 15, 0);
            // The System row goes first, followed by the groups in the order doors, relays,
            // inputs, intrusion components.
            this.expandCollapseContainer.Add(this.systemPanel);
            this.expandCollapseContainer.Add(this.doorExpandCollapseControl);
            this.expandCollapseContainer.Add(this.relayExpandCollapseControl);
            this.expandCollapseContainer.Add(this.inputExpandCollapseControl);
            this.expandCollapseContainer.Add(this.panelComponentExpandCollapseControl);

            this.mainPanel.Add(this.scrollContent);

            // Width is the scroll content's width minus its vertical scrollbar width, so rows
            // don't sit under the scrollbar.
            this.expandCollapseContainer.SetFx(NBoxElement.PreferredWidthProperty, "$Parent.Width - $Parent.VScrollBar.Width");
            // MinHeight fills the viewport, and Height adds 15 beyond it.
            this.expandCollapseContainer.SetFx(NBoxElement.MinHeightProperty, "$Parent.Height");
            this.expandCollapseContainer.SetFx(NBoxElement.HeightProperty, "$Parent.Height + 15");
            // Sizes the scroll content from its third ancestor, so it follows the outer host
            // rather than mainPanel alone.
            this.scrollContent.SetFx(NWidget.PreferredHeightProperty, "$Parent.$Parent.$Parent.Height");
            this.scrollContent.SetFx(NWidget.PreferredWidthProperty, "$Parent.$Parent.$Parent.Width");

            // Set last, after the whole widget tree and its formulas are in place.
            this.AttachToLayoutUpdate = true;
        }

        /// <summary>
        /// Row minimum heights are set first. Panel heights are then summed from the children's
        /// desired heights, and the System row is resized the same way.
        /// </summary>
        protected override void OnLayoutUpdated()
        {
            base.OnLayoutUpdated();
            this.ManageListChanged(this.inputExpandCollapseControl, this.inputListPanel);
            this.ManageListChanged(this.doorExpandCollapseControl, this.doorListPanel);
            this.ManageListChanged(this.relayExpandCollapseControl, this.relayListPanel);
            this.ManageListChanged(this.panelComponentExpandCollapseControl, this.panelComponentPanel);

            this.AdjustCollapsablePanel(this.doorListPanel);
            this.AdjustCollapsablePanel(this.relayListPanel);
            this.AdjustCollapsablePanel(this.inputListPanel);
            this.AdjustCollapsablePanel(this.systemPanel);
            this.AdjustCollapsablePanel(this.panelComponentPanel);
        }

        /// <summary>
        /// Sums each child's desired height plus one VerticalSpacing per child, then adds one more
        /// spacing. For example, rows of 19 and 34 with spacing 5 give 19+5+34+5+5 = 68. An empty
        /// panel gets just one spacing. Every child is assumed to be an NBoxElement; any other
        /// child would be null here.
        /// </summary>
        private void AdjustCollapsablePanel(NStackPanel stackPanel)
        {
            double preferredHeight = 0;
            var iterator = stackPanel.GetChildrenIterator();
            while (iterator.MoveNext())
            {
                var box = iterator.Current as NBoxElement;
                preferredHeight += box.DesiredHeight;
                preferredHeight += stackPanel.VerticalSpacing;
            }

            preferredHeight += stackPanel.VerticalSpacing;
            stackPanel.PreferredHeight = preferredHeight;
        }

        /// <summary>
        /// Used by AddedToMonitored; it passes the event's device id, name, type and subtype.
        /// </summary>
        private NWidget CreateManageViewItem(MonitoredCollectionChangedEventArgs e)
        {
            return this.CreateManageViewItem(e.DeviceId, e.DeviceName, e.ComponentType, e.SubComponentType);
        }

        /// <summary>
        /// Builds one device row. The subtype defaults to Unknown for doors, relays and inputs.
        /// </summary>
        private NWidget CreateManageViewItem(int deviceId, string deviceName, ComponentType componentType, SubComponentType subComponentType = SubComponentType.Unknown)
        {
            // The item is built through CreateControl with a factory, as are the group controls in
            // InitializeComponents.
            return this.CreateControl<ManageDeviceListItemControl>(() =>
            {
                // EmailNotification is true when a subscription's ComponentId string equals the
                // device id as text, for example 42 matches "42". It is false when the list is
                // null. EmailNotificationVisible follows the smart service operator's current
                // e-mail right.
                ManageDeviceListItemViewModel viewModel = new ManageDeviceListItemViewModel()
                {
                    DeviceName = deviceName,
                    DeviceId = deviceId,
                    ComponentType = componentType,
                    EmailNotification = this.emailNotificationList?.Where(w => w.ComponentId == deviceId.ToString()).FirstOrDefault() != null,
                    SubComponentType = subComponentType,
                    EmailNotificationVisible = ApplicationContext.Current.SmartService.Operator.EmailNotification == AccessSimpleRights.Normal,
                };

                return new ManageDeviceListItemControl(viewModel);
            });
        }

        #endregion Implementation
    }
}
