/*
 * Shows a left-to-right chain of hierarchy panes (sessions) inside a horizontally scrolling
 * splitter layout, where selecting an item in one pane loads the next pane for that item.
 * AddSession wires each session's events and links it to the previously added session as its
 * parent, and Refresh must then be called to place all session widgets into nested splitters. A
 * selection runs RefreshSession, which loads the following pane, caches connection and controller
 * lists and their component states fetched through the view model, recolours status badges in
 * LoadComponentStates and hides panes further right with ClearSessions. RefreshAll reloads one
 * pane in place through the same caches, and every layout update shrinks panes that overflow the
 * visible width.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Connections;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls.AutoComplete;
using Renvenor.Entrapass.Web.UI.Installation.HardwareSetup;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Controls.Hierarchy
{
    public class HierarchyControl : ControlBase
    {
        #region EVENTS

        /// <summary>
        /// Raised with true when RefreshAll starts and with false when it finishes; RefreshSession
        /// raises false only when the clicked pane is the last one and nothing further loads.
        /// </summary>
        public event EventHandler<bool> IsBusy;

        #endregion
        #region MEMBERS

        /// <summary>
        /// Maps each session to its widget; the code treats enumeration order as pane order, so
        /// index 0 is the first pane, index 1 the connection pane and index 2 the controller pane,
        /// as RefreshSession assumes.
        /// </summary>
        private Dictionary<HierarchyControlSession, NWidget> SessionsList { get; set; }
        /// <summary>
        /// Session whose items are connections; set when the second pane loads in RefreshSession or
        /// when RefreshAll finds connection items, and read by LoadComponentStates, which does
        /// nothing while it is null.
        /// </summary>
        private HierarchyControlSession ConnectionSession { get; set; }
        /// <summary>
        /// Controller items cached per connection, keyed by the connection item's ItemRef cast to
        /// int; an entry can be null when RefreshAll found no controllers, which
        /// LoadComponentStates shows as a count of 0 with the warning colour.
        /// </summary>
        private Dictionary<int, List<IHierarchyItem>> ControllerHierarchyItems { get; set; }
        /// <summary>
        /// Controller states keyed by int ItemRef alongside the item cache; LoadComponentStates
        /// only checks controllers whose connection key is present here.
        /// </summary>
        private Dictionary<int, ComponentStateModel<ControllerFieldModel, ControllerStateItemModel>> ControllerComponentState { get; set; }
        /// <summary>
        /// States for the connections in ConnectionSession; LoadComponentStates matches them to
        /// connection models by Id.
        /// </summary>
        private ComponentStateModel<ConnectionFieldModel, ConnectionStateItemModel> ConnectionComponentState { get; set; }

        // State management
        private HierarchyControlViewModel viewModel = new HierarchyControlViewModel();

        /// <summary>
        /// Innermost splitter built so far while Refresh nests the panes; the next pane goes into
        /// its Pane2.
        /// </summary>
        private NSplitter currentSplitter;
        private NSplitter subSplitter;
        private NScrollContent scrollContent;
        private NStackPanel mainPanel;
        private CH5Label breadCrumbLabel;
        /// <summary>
        /// Outermost splitter, holding the first pane in Pane1 and the nested splitters in Pane2;
        /// ShrinkSplitterOverflow walks down from it.
        /// </summary>
        private NSplitter mainContainer;
        #endregion
        public HierarchyControl()
        {
            // Widgets are built first; the session dictionaries are created afterwards and stay
            // empty until AddSession is called.
            InitializeComponents();

            SessionsList = new Dictionary<HierarchyControlSession, NWidget>();
            ControllerComponentState = new Dictionary<int, ComponentStateModel<ControllerFieldModel, ControllerStateItemModel>>();
            ControllerHierarchyItems = new Dictionary<int, List<IHierarchyItem>>();
        }
        public override NWidget GetWidget()
        {
            // The scroll container wraps mainPanel, so this is the root that hosts the breadcrumb
            // and all splitter panes.
            return scrollContent;
        }
        public void AddSession(HierarchySessionConfig sessionConfig)
        {
            // Each session's UI events are forwarded to the matching handlers on the config;
            // selection also drives loading of the next pane before the config hears about it.
            var hierarchyViewSession = new HierarchyControlSession(sessionConfig);

            hierarchyViewSession.AddClicked += (sender, args) =>
            {
                sessionConfig.InvokeAddClicked(sender, args);
            };

            hierarchyViewSession.EditClicked += (sender, args) =>
            {
                sessionConfig.InvokeEditClicked(sender, args);
            };

            hierarchyViewSession.CloneClicked += (sender, args) =>
            {
                sessionConfig.InvokeCloneClicked(sender, args);
            };

            hierarchyViewSession.DeleteClicked += (sender, args) =>
            {
                sessionConfig.InvokeDeleteClicked(sender, args);
            };

            hierarchyViewSession.SelectionChanged += (sender, args) =>
            {
                // The next pane starts loading and the breadcrumb is updated before the delete
                // button state and the config's handler run; RefreshSession is async void, so it
                // returns at its first await and finishes later.
                RefreshSession(args, hierarchyViewSession);
                RefreshBreadCrumb(args);
                hierarchyViewSession.CheckDeviceDeleteButtonState();

                sessionConfig.InvokeSelectionChanged(sender, args);
            };

            hierarchyViewSession.DoubleClicked += (sender, args) =>
            {
                sessionConfig.InvokeDoubleClicked(sender, args);
            };

            hierarchyViewSession.FilterChanged += (sender, args) =>
            {
                // A new filter re-runs ClearSessions from this pane, hiding panes to its right
                // when this pane no longer has a selection.
                ClearSessions(SessionsList.Where(s => s.Key == hierarchyViewSession).First());
            };

            // Sessions must be added in pane order and before Refresh lays them out.
            SessionsList.Add(hierarchyViewSession, hierarchyViewSession.GetWidget());

            // Assign parent after list is added to (so indexer works)
            if (SessionsList.Count == 1)
            {
                hierarchyViewSession.ParentHierarchySession = null;
            }
            else
            {
                // The parent is whichever session was added just before this one; e.g. the third
                // session added sits at index 2 and is linked both ways with the one at index 1.
                var index = SessionsList.Keys.ToList().FindIndex(q => q == hierarchyViewSession);
                var parentSession = SessionsList.Keys.ElementAt(index - 1);
                hierarchyViewSession.ParentHierarchySession = parentSession;
                parentSession.ChildHierarchySession = hierarchyViewSession;
            }
        }
        private void RefreshBreadCrumb(HierarchyControlArgs args)
        {
            // Names of the selected item in each pane, left to right, skipping panes with no
            // selection; with selections A and B in the first two panes the label reads "A > B".
            string[] itemNames = SessionsList.Keys.Select(s => s.SelectedItem?.Name).Where(s => s != null).ToArray();
            breadCrumbLabel.Text = string.Join(" > ", itemNames);
        }
        /// <summary>
        /// Loads the pane after the one where the selection changed, refreshes caches and status
        /// badges, hides panes further right, and auto-selects when the loaded pane has exactly one
        /// item. Child panes are flagged busy for the whole run and released at the end.
        /// </summary>
        private async void RefreshSession(HierarchyControlArgs args, HierarchyControlSession hierarchyViewSession)
        {
            // Make child sessions busy to stop user doing anything while loading is taking place
            SetChildSessionsBusy(hierarchyViewSession, true);

            // Get clicked session
            var clickedSession = SessionsList.Where(s => s.Key == hierarchyViewSession).First();

            // If selecting last session
            if (SessionsList.LastOrDefault().Equals(clickedSession))
            {
                // The last pane has no follower to load, so only the busy event is cleared; it has
                // no child sessions, so nothing was flagged busy.
                IsBusy?.Invoke(this, false);
                return;
            }

            // Get session to load
            var sessionToLoad = SessionsList.SkipWhile(s => s.Key != clickedSession.Key).Skip(1).First();
            // Deselect items if available
            if (sessionToLoad.Key.SelectedItem != null)
            {
                // Its highlighted item is cleared because its contents are about to be replaced
                // for the new parent selection.
                sessionToLoad.Key.SelectedItem.GetWidget().RemoveUserClass("Active");
                sessionToLoad.Key.SelectedItem = null;
            }

            // Load session
            if (sessionToLoad.Key == SessionsList.Keys.ElementAt(2))
            {
                // The controller pane is filled from the cache when the selected connection's
                // controllers were already fetched; otherwise it is reloaded from the selected
                // item's reference, controller description and site gateway.
                if (ControllerHierarchyItems.ContainsKey((int)args.SelectedItem.ItemRef))
                {
                    var key = (int)args.SelectedItem.ItemRef;
                    sessionToLoad.Key.LoadSession(ControllerHierarchyItems[key], key);
                }
                else
                {
                    await sessionToLoad.Key.Refresh(args.SelectedItem.ItemRef, args.SelectedItem.ControllerDescription, args.SelectedItem.SiteGatewayId);
                }
            }
            else
            {
                try
                {
                    // Cancellation of this load is swallowed so the caching, ClearSessions and
                    // busy reset below still run.
                    await sessionToLoad.Key.Refresh(args.SelectedItem.ItemRef, args.SelectedItem.ControllerDescription, args.SelectedItem.SiteGatewayId);
                }
                catch (OperationCanceledException) { }
            }

            if (sessionToLoad.Key == SessionsList.Keys.ElementAt(1))
            {
                // When the connection pane was just loaded, its connection states are fetched and
                // so are the controller lists and states of every connection, so later connection
                // clicks can be served from the cache at index 2 above.
                ConnectionSession = sessionToLoad.Key;
                ConnectionComponentState = await viewModel.GetComponentStateListAsync((IEnumerable<ConnectionFieldModel>)ConnectionSession.ComponentItemList, this.CancellationToken);

                var controllerSession = SessionsList.Keys.Count >= 2 ? SessionsList.Keys.ElementAt(2) : null;
                if (controllerSession != null)
                {
                    foreach (var connectionItem in ConnectionSession.Items)
                    {
                        var controllerList = await viewModel.GetControllerListOwnerAsync((int)connectionItem.ItemRef, CancellationToken);
                        
                        var controllerHierarchyList = controllerSession.CreateHierarchyList(connectionItem.ControllerDescription, connectionItem.SiteGatewayId, controllerList);
                        // Both branches leave the same cache contents; the first adds the state
                        // entry, the second replaces it.
                        if (!ControllerComponentState.ContainsKey((int)connectionItem.ItemRef))
                        {
                            ControllerComponentState.Add((int)connectionItem.ItemRef, await viewModel.GetComponentStateListAsync(controllerList, CancellationToken)); ;
                            ControllerHierarchyItems[(int)connectionItem.ItemRef] = controllerHierarchyList;
                        }
                        else
                        {
                            ControllerComponentState[(int)connectionItem.ItemRef] = await viewModel.GetComponentStateListAsync(controllerList, CancellationToken); ;
                            ControllerHierarchyItems[(int)connectionItem.ItemRef] = controllerHierarchyList;
                        }
                    }
                }
            }
            // Badges are recomputed from the caches filled above before panes are shown or hidden.
            LoadComponentStates();
            ClearSessions(sessionToLoad);
            // A pane with a single item selects it on the user's behalf, but only when that item
            // is in the pane's filtered list.
            if (sessionToLoad.Key.Items?.Count == 1)
            {
                var hierarchyItem = (HierarchyItem)sessionToLoad.Key.Items[sessionToLoad.Key.Items.Count - 1];
                if (sessionToLoad.Key.FilteredItems.Find(q => q == hierarchyItem) != null)
                {
                    sessionToLoad.Key.Items[sessionToLoad.Key.Items.Count - 1].ForceSelect();
                }
            }

            // Releases the child panes flagged at the start.
            SetChildSessionsBusy(hierarchyViewSession, false);
        }
        /// <summary>
        /// For each connection in ConnectionSession, sets the controller count badge text and
        /// colour and shows warning icons on the connection and on controllers whose cached state
        /// is not healthy. Items and ComponentItemList are read by the same index i, so the two
        /// lists are expected to line up.
        /// </summary>
        private void LoadComponentStates()
        {
            if (ConnectionSession != null && ConnectionSession.Items.Any())
            {
                var connectionComponentList = ConnectionSession.ComponentItemList.Cast<ConnectionFieldModel>().ToList();
                for (int i = 0; i < ConnectionSession.Items.Count; i++)
                {
                    // error_count counts the controllers that reach the else branch below, meaning
                    // their state is healthy or absent from the state list; it decides the badge
                    // colour further down.
                    var error_count = 0;
                    var controllerItems = new List<IHierarchyItem>();
                    if (ControllerHierarchyItems.ContainsKey((int)ConnectionSession.Items[i].ItemRef))
                    {
                        controllerItems = ControllerHierarchyItems[(int)ConnectionSession.Items[i].ItemRef];
                    }
                    ConnectionSession.Items[i].ControllerCount.Visibility = ENVisibility.Visible;
                    // A cached null entry shows "0"; a connection with no cache entry keeps the
                    // empty list created above and also shows 0.
                    ConnectionSession.Items[i].ControllerCount.Text = controllerItems == null
                       ? "0"
                        : controllerItems.Count().ToString();
                    // Connection warnings are applied only when the number of fetched states
                    // equals the number of connection models.
                    if (ConnectionComponentState.ComponentStates.Count == connectionComponentList.Count)
                    {
                        ConnectionStateItemModel stateItem = null;
                        var connectionKey = ConnectionComponentState.ComponentStates.Keys
                            .FirstOrDefault(c => c.Id == connectionComponentList[i].Id);
                        if (connectionKey != null)
                        {
                            stateItem = ConnectionComponentState.ComponentStates[connectionKey];
                        }

                        // A connection with no matching state, or whose fetch was not Success,
                        // gets the warning icon.
                        if (stateItem == null || stateItem.Result != ComponentStateResultType.Success)
                        {
                            ConnectionSession.Items[i].StateIcon.Visibility = ENVisibility.Visible;
                            ConnectionSession.Items[i].StateIcon.Image = CResources.Image_Devices_Status_troubled_warning_png;
                        }
                    }
                    if (controllerItems != null && controllerItems.Count > 0)
                    {
                        foreach (var controllerItem in ControllerHierarchyItems[(int)ConnectionSession.Items[i].ItemRef])
                        {
                            if (ControllerComponentState.ContainsKey((int)ConnectionSession.Items[i].ItemRef))
                            {
                                var controllerState = ControllerComponentState[(int)ConnectionSession.Items[i].ItemRef].ComponentStates
                                    .Where(c => c.Key.Id == (int)controllerItem.ItemRef)
                                    .Select(c => c.Value)
                                    .FirstOrDefault();
                                // A controller counts as healthy only when its fetch succeeded, it
                                // exists and it reports no controller failure; any other found
                                // state shows the warning icon.
                                if (controllerState != null
                                && (!(controllerState.Result == ComponentStateResultType.Success
                                    && controllerState.Exist
                                    && controllerState.ControllerFailure == ControllerStateEnum.OK)))
                                {
                                    controllerItem.StateIcon.Visibility = ENVisibility.Visible;
                                    controllerItem.StateIcon.Image = CResources.Image_Devices_Status_troubled_warning_png;
                                }
                                else
                                {
                                    error_count++;
                                }
                            }
                        }
                    }
                
                    NBorder border = NBorder.CreateFilledBorder(new NColorFill(ThemeColors.LighterGrey));
                    border.SetRadiuses(12);
                    // Badge colour: warning when there are no controllers or only some reached the
                    // else branch, green when all did, error when none did. E.g. with 3
                    // controllers, counts of 3, 2 and 0 give green, warning and error.
                    if (controllerItems == null
                    || (error_count > 0 && controllerItems.Count != error_count)
                    || controllerItems.Count == 0)
                    {
                        border.Fill = new NColorFill(ThemeColors.Warning);
                        ConnectionSession.Items[i].ControllerCount.BackgroundFill = new NColorFill(ThemeColors.Warning);
                    }
                    else if (controllerItems != null && error_count == controllerItems.Count)
                    {
                        border.Fill = new NColorFill(ThemeColors.DefaultGreen);
                        ConnectionSession.Items[i].ControllerCount.BackgroundFill = new NColorFill(ThemeColors.DefaultGreen);
                    }
                    else
                    {
                        border.Fill = new NColorFill(ThemeColors.Error);
                        ConnectionSession.Items[i].ControllerCount.BackgroundFill = new NColorFill(ThemeColors.Error);
                    }
                    ConnectionSession.Items[i].ControllerCount.Border = border;
                }
            }
        }
        /// <summary>
        /// Reloads one pane in place, refreshes the caches that depend on its item type, recomputes
        /// badges, hides panes after it and restores or makes a selection. It brackets the work
        /// with IsBusy true and false; being async void, callers cannot wait for it.
        /// </summary>
        public async void RefreshAll(HierarchyControlArgs args, HierarchyControlSession hierarchyViewSession, bool clearSearchBox, bool deletingItem = false)
        {
            IsBusy?.Invoke(this, true);
            // Refresh all sessions
            if (args != null)
            {
                // The selected item's controller description and site gateway are passed when args
                // are given; otherwise null and 0.
                await hierarchyViewSession.Refresh(hierarchyViewSession, args.SelectedItem.ControllerDescription, args.SelectedItem.SiteGatewayId, clearSearchBox, deletingItem);
            }
            else
            {
                await hierarchyViewSession.Refresh(hierarchyViewSession, null, 0, clearSearchBox, deletingItem);
            }

            // Cache
            if (hierarchyViewSession.Items.Any())
            {
                // If Connection
                if (hierarchyViewSession.Items[0].ItemType == typeof(ConnectionFieldModel))
                {
                    ConnectionSession = hierarchyViewSession;
                    ConnectionComponentState = await viewModel.GetComponentStateListAsync((IEnumerable<ConnectionFieldModel>)ConnectionSession.ComponentItemList, this.CancellationToken);
                }
                // Else Controller
                else if (hierarchyViewSession.Items[0].ItemType == typeof(ControllerFieldModel))
                {
                    // Controller items are cached under the parent pane's selected connection, the
                    // same key RefreshSession uses; the states are keyed by this session's
                    // ItemRef.
                    var itemParent = hierarchyViewSession.ParentHierarchySession.SelectedItem;
                    if (ControllerHierarchyItems.ContainsKey((int)itemParent.ItemRef))
                    {
                        ControllerHierarchyItems[(int)itemParent.ItemRef] = hierarchyViewSession.Items;
                        ControllerComponentState[(int)hierarchyViewSession.ItemRef] = await viewModel.GetComponentStateListAsync((IEnumerable<ControllerFieldModel>)hierarchyViewSession.ComponentItemList, this.CancellationToken); ;
                    }
                    else
                    {
                        ControllerHierarchyItems.Add((int)itemParent.ItemRef, hierarchyViewSession.Items);
                        ControllerComponentState.Add((int)hierarchyViewSession.ItemRef, await viewModel.GetComponentStateListAsync((IEnumerable<ControllerFieldModel>)hierarchyViewSession.ComponentItemList, this.CancellationToken)); ;
                    }
                }
            }
            // Else No controllers
            else
            {
                // With no items, the parent's cache entry is set to null so LoadComponentStates
                // shows a 0 count with the warning colour; this only runs when the parent
                // selection's ItemRef is an int.
                if (hierarchyViewSession.ParentHierarchySession?.SelectedItem?.ItemRef is int)
                {
                    ControllerHierarchyItems[(int)hierarchyViewSession.ParentHierarchySession.SelectedItem.ItemRef] = null;
                }
            }

            RefreshBreadCrumb(args);
            LoadComponentStates();

            // Clear sessions after the clicked one
            ClearSessions(SessionsList.Where(s => s.Key == hierarchyViewSession).First());

            // Select item on behalf of user if only one entry in the list
            if (hierarchyViewSession.Items?.Count == 1 && hierarchyViewSession.SelectedItem == null)
            {
                // An unselected one-item pane selects its item automatically.
                hierarchyViewSession.Items[hierarchyViewSession.Items.Count - 1].ForceSelect();
            }
            // Refresh item on behalk of user
            else if (hierarchyViewSession.SelectedItem != null)
            {
                // The refresh rebuilt the items, so the previous selection is found again by id:
                // ItemRef is either an int id or a SiteGatewayFieldModel matched by its Id.
                if (hierarchyViewSession.SelectedItem.ItemRef is int)
                {
                    int selectedId = (int)hierarchyViewSession.SelectedItem.ItemRef;
                    hierarchyViewSession.Items.First(i => (int)i.ItemRef == selectedId).ForceSelect();
                }
                else if (hierarchyViewSession.SelectedItem.ItemRef is SiteGatewayFieldModel siteModel)
                {
                    hierarchyViewSession.Items.First(i => ((SiteGatewayFieldModel)i.ItemRef).Id == siteModel.Id).ForceSelect();
                }
            }
            IsBusy?.Invoke(this, false);
        }
        /// <summary>
        /// Walks the panes in order and shows or hides their bodies relative to currentSession. The
        /// visible run ends after currentSession when it has no selection, at a pane with an empty
        /// item list, or after the first later pane with no selection, and every pane after that
        /// point is hidden. E.g. with four panes, current at index 1 with a selection and index 2
        /// unselected: index 2 is shown and index 3 hidden. currentSession and an empty pane that
        /// ends the run keep their visibility.
        /// </summary>
        private void ClearSessions(KeyValuePair<HierarchyControlSession, NWidget> currentSession)
        {
            var dead = false;
            for (int i = 0; i < SessionsList.Count; i++)
            {
                var session = SessionsList.ElementAt(i);
                if (!dead)
                {
                    // If nothing selected, nothing to do with anything after
                    if (session.Equals(currentSession))
                    {
                        if (currentSession.Key.SelectedItem == null)
                        {
                            dead = true;
                        }
                        continue;
                    }
                    // If no items, nothing to do for next
                    if (session.Key.Items != null && !session.Key.Items.Any())
                    {
                        dead = true;
                        continue;
                    }
                    // Display body
                    session.Key.DisplayBody(true);
                    // A following pane with nothing selected ends the visible run
                    if (session.Key.SelectedItem == null && i > SessionsList.Keys.ToList().IndexOf(currentSession.Key))
                    {
                        dead = true;
                    }
                }
                // Dead, set following session to hide
                else if (dead)
                {
                    session.Key.DisplayBody(false);
                }
            }
        }
        /// <summary>
        /// Lays the sessions out as nested splitters: the first in mainContainer.Pane1, each middle
        /// one in Pane1 of a new splitter placed in the previous splitter's Pane2, and the last in
        /// the innermost Pane2. Four sessions give mainContainer[S0 | [S1 | [S2 | S3]]]; a single
        /// session leaves Pane2 empty, and each call builds fresh inner splitters.
        /// </summary>
        public void Refresh()
        {
            if (SessionsList.Any())
            {
                for (int i = 0; i < SessionsList.Count; i++)
                {
                    if (i == 0)
                    {
                        mainContainer.Pane1.Content = SessionsList.ElementAt(i).Value;
                        currentSplitter = mainContainer;
                    }
                    else if (i < SessionsList.Count() - 1)
                    {
                        subSplitter = new NSplitter()
                        {
                            HorizontalPlacement = ENHorizontalPlacement.Fill,
                            VerticalPlacement = ENVerticalPlacement.Fill,
                            SplitMode = ENSplitterSplitMode.OffsetFromFarSide
                        };
                        subSplitter.Pane1.Content = SessionsList.ElementAt(i).Value;
                        currentSplitter.Pane2.Content = subSplitter;
                        currentSplitter = subSplitter;
                    }
                    else
                    {
                        currentSplitter.Pane2.Content = SessionsList.ElementAt(i).Value;
                    }
                }
            }
        }
        /// <summary>
        /// Flags every descendant of session busy or not, following the ChildHierarchySession links
        /// set in AddSession; session itself is left unchanged.
        /// </summary>
        private void SetChildSessionsBusy(HierarchyControlSession session, bool isBusy)
        {
            if (session.ChildHierarchySession != null)
            {
                session.ChildHierarchySession.IsBusy = isBusy;
                SetChildSessionsBusy(session.ChildHierarchySession, isBusy);
            }
        }
        /// <summary>
        /// Builds mainPanel with a collapsed breadcrumb strip and the outer splitter, inside a
        /// scroll container that scrolls horizontally only.
        /// </summary>
        private void InitializeComponents()
        {
            // MinWidth 1300 is the floor below which ShrinkSplitterOverflow will not shrink the
            // panel.
            this.mainPanel = new NStackPanel()
            {
                VerticalPlacement = ENVerticalPlacement.Fill,
                FillMode = ENStackFillMode.FirstAndLast,
                HorizontalPlacement = ENHorizontalPlacement.Fill,
                MinWidth = 1300,
                UserClass = "HierarchyMainPanel",
            };

            // Create panel hierarchy 
            var breadCrumbPanel = new NStackPanel()
            {
                UserClass = "Dark",
                FillMode = ENStackFillMode.Last,
                Visibility = ENVisibility.Collapsed,
            };
            // The breadcrumb panel starts collapsed; RefreshBreadCrumb only sets the label text.
            breadCrumbLabel = new CH5Label();
            breadCrumbPanel.Add(breadCrumbLabel);
            this.mainPanel.Add(breadCrumbPanel);

            mainContainer = new NSplitter() { VerticalPlacement = ENVerticalPlacement.Fill };
            this.mainPanel.Add(this.mainContainer);

            // Init Scroll Content
            this.scrollContent = new CScrollContent();
            this.scrollContent.Content = mainPanel;
            this.scrollContent.HorizontalPlacement = ENHorizontalPlacement.Fill;
            this.scrollContent.VerticalPlacement = ENVerticalPlacement.Fill;
            this.scrollContent.VScrollMode = ENScrollMode.Never;
            this.scrollContent.HScrollMode = ENScrollMode.Always;
            this.scrollContent.BorderThickness = NMargins.Zero;

            // The panel height follows the scroll container's height minus the horizontal scroll
            // bar, so no vertical scrolling is needed.
            mainPanel.SetFx(NBoxElement.PreferredHeightProperty, "$Parent.Height - $Parent.HScrollBar.Height");

            AttachToLayoutUpdate = true;
        }
        /// <summary>
        /// When mainPanel is wider than the visible scroll area, shrinks it and the right-hand
        /// panes by the overflow. It expects the nested layout Refresh builds for at least four
        /// sessions, since it follows Pane2 down through three splitters.
        /// </summary>
        public void ShrinkSplitterOverflow()
        {
            // Returns the first NSplitter child of node, or null.
            NSplitter GetSplitterChild(NNode node)
            {
                var result = node.GetFirstChild(NSplitter.NSplitterSchema);

                if (result != null)
                {
                    return (NSplitter)result;
                }

                return null;
            }

            // Sets a box's width; when it has a preferred width, that is updated too, and the
            // width becomes MinWidth plus buffer once the requested width is at or below MinWidth.
            // Every call here passes a buffer of 0.
            void SetWidth(NBoxElement box, double width, double buffer)
            {
                if (!double.IsNaN(box.PreferredWidth))
                {
                    if (box.MinWidth >= width) 
                    {
                        box.PreferredWidth = box.MinWidth + buffer; 
                        box.Width = box.MinWidth + buffer;  
                    }
                    else
                    {
                        box.PreferredWidth = width; 
                        box.Width = width;
                    }
                }
                else
                {
                    box.Width = width;
                }
            }

            // E.g. a panel 1500 wide in a 1400 wide view gives a difference of 100; nothing
            // happens when the panel fits.
            var difference = this.mainPanel.Width - this.scrollContent.Width;

            if (difference > 0)
            {
                NSplitter splitter1 = this.mainContainer;
                NSplitter splitter2 = GetSplitterChild(this.mainContainer.Pane2);
                NSplitter splitter3 = GetSplitterChild(splitter2.Pane2);

                // Width to be resolved is larger pane width and is larger than pane min width
                if (splitter3.Pane2.Width - difference > splitter3.Pane2.MinWidth)    
                {
                    // Width to be resolved is larger than main panel min width
                    // Set to min width and calculate actual length where splitters are.
                    if (this.mainPanel.Width - difference < this.mainPanel.MinWidth)
                    {
                        // Beyond the panel's minimum, the panel is pinned to MinWidth and the last
                        // pane gets whatever width remains after the three left panes and three
                        // thumbs.
                        SetWidth(this.mainPanel, this.mainPanel.MinWidth, 0);
                        var rightDifference = this.mainPanel.Width - splitter1.Pane1.Width - splitter1.Thumb.Width - splitter2.Pane1.Width - splitter2.Thumb.Width - splitter3.Pane1.Width - splitter3.Thumb.Width;
                        SetWidth(splitter3.Pane2, rightDifference, 0); 
                    }
                    // Width is less than panel length 
                    // Set to difference
                    else
                    {
                        // Each Pane2 contains the panes to its right, so each nested level loses
                        // the same difference; e.g. with difference 100 a 1500 panel becomes 1400,
                        // still above MinWidth, and every Pane2 shrinks by 100.
                        SetWidth(this.mainPanel, this.mainPanel.Width - difference, 0);
                        SetWidth(splitter3.Pane2, splitter3.Pane2.Width - difference, 0);
                        SetWidth(splitter2.Pane2, splitter2.Pane2.Width - difference, 0);
                        SetWidth(splitter1.Pane2, splitter1.Pane2.Width - difference, 0);
                    }
                }
            }
        }
        protected override void OnLayoutUpdated()
        {
            base.OnLayoutUpdated();
            // The overflow is rechecked on every layout update.
            this.ShrinkSplitterOverflow();

            // Scroll Content is updated after the splitter otherwise there will be infinite loop of scrollbar and splitter updating each other
            ((CScrollContent)scrollContent).UpdateScrollContentWidth();
        }
    }
}
