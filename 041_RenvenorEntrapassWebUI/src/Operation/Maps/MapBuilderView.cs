/*
 * Builds the map editor tab that adds, edits or duplicates a map. It has a left column with a site
 * selector, a search box and a tree of components grouped by kind. A top bar holds save, naming,
 * background-image and pointer-direction controls, and MapControl fills the rest. Created loads
 * reference data through MapBuilderViewModel, fills the tree, then initializes MapControl from a
 * graphic id, from a cloned map, or from nothing. Tree leaves are dragged onto MapControl, and
 * each change to the placed items disables the leaves already on the map, so a component cannot be
 * dragged in twice. Choosing another site rebuilds only the site-dependent branches, and saving
 * passes the map and its placed items to the view model before the view is popped.
 */
using System;
using System.Collections.Generic;
using Nevron.Nov;
using Nevron.Nov.DataStructures;
using Nevron.Nov.Graphics;
using Nevron.Nov.IO;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System.Linq;
using Nevron.Nov.Dom;
using Nevron.Nov.UI.Events;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Connections;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Gateways;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Inputs;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Maps;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Relays;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Systems;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Panels;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Video;
using Renvenor.Entrapass.Web.UI.Analytics;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.AutoComplete;
using Renvenor.Entrapass.Web.UI.Controls.NamingControl;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Tabs;

namespace Renvenor.Entrapass.Web.UI.Operation.Maps
{
    /// <summary>
    /// Tab view that owns every widget of the map builder and wires them to two view models.
    /// MapBuilderViewModel holds the reference lists, the filter and the site. MapControl.ViewModel
    /// holds the map being edited and the item selection.
    /// </summary>
    public class MapBuilderView : TabViewBase
    {
        /// <summary>
        /// Map passed to the edit or duplicate constructor, or null when adding. Created checks its
        /// GraphicId to choose how MapControl is initialized.
        /// </summary>
        private MapModel map;
        /// <summary>
        /// Background image of the map being duplicated. The other constructors leave it null, and
        /// it is only handed to MapControl on the duplicate path in Created.
        /// </summary>
        private CommandResultModel backgroundImage;

        private MapBuilderViewModel viewModel;

        private NUserPanel mainPanel;
        private NUserPanel leftColumnPanel;
        private NUserPanel leftContentPanelContainer;
        private ContentPanelWidget leftContentPanelWidget;
        private CScrollContent topBarScrollContent;

        private NStackPanel topBarPanel;
        private NStackPanel savePanel;
        private NStackPanel primaryNamePanel;
        private NStackPanel mapTopPanel;
        private NStackPanel mapTopLeftPanel;
        private NStackPanel mapTopRightPanel;
        private CComboBox siteGatewayComboBox;
        private AutoCompleteControl autoCompleteSearchBox;
        private CTreeView componentList;
        private NTreeViewItem doorBranch;
        private NTreeViewItem relayBranch;
        private NTreeViewItem inputBranch;
        private NTreeViewItem mapBranch;
        private NTreeViewItem cameraBranch;
        private NTreeViewItem videoViewBranch;
        private NTreeViewItem videoServerBranch;
        private NTreeViewItem intrusionPanelBranch;
        private NTreeViewItem intrusionComponentBranch;
        private NTreeViewItem systemBranch;
        private MapControl mapControl;
        private CSecondaryButton addMapImageButton;
        private CSecondaryButton removeMapImageButton;
        private NLabel pointerLabel;
        private CSecondaryButton pointUpButton;
        private CSecondaryButton pointDownButton;
        private CSecondaryButton pointLeftButton;
        private CSecondaryButton pointRightButton;
        private CSecondaryButton removeIconButton;
        private NamingControl mapNameControl;
        private COkCancel okCancel;
        /// <summary>
        /// Drag preview icon. It exists only between a leaf's DragStarting and DragEnded, while it
        /// sits in mainPanel, and it is replaced on every new drag.
        /// </summary>
        private NImageBox iconDrag;
        private CH3Label noResultsFound;
        private NSingleVisiblePanel noMapImageSplashPanel;
        private CH1Label noMapImageReminderLabel;

        /// <summary>
        /// Add mode: there is no source map, so Created initializes MapControl with a null map and
        /// no background.
        /// </summary>
        public MapBuilderView() : base(ViewNameHelper.CreateViewName(ViewTopSection.Operation, ViewSubSection.Map, ViewOperation.Add))
        {
            Title = SR.AddMap;
            map = null;
            backgroundImage = null;
            Initialize();
        }

        /// <summary>
        /// Edit mode: the map is kept as given, and Created loads it into MapControl by its
        /// GraphicId.
        /// </summary>
        public MapBuilderView(MapModel map) : base(ViewNameHelper.CreateViewName(ViewTopSection.Operation, ViewSubSection.Map, ViewOperation.Edit))
        {
            Title = SR.EditMap;
            this.map = map;
            backgroundImage = null;
            Initialize();
        }

        /// <summary>
        /// Duplicate mode: it works on a deep clone so the source map is not touched.
        /// </summary>
        public MapBuilderView(MapModel map, CommandResultModel backgroundImage) : base(ViewNameHelper.CreateViewName(ViewTopSection.Operation, ViewSubSection.Map, ViewOperation.Duplicate))
        {
            Title = SR.DuplicateMap;
            this.map = map.DeepClone();
            // GraphicId 0 is what Created uses to recognise a duplicate. With this value it clears
            // the names and initializes MapControl from the clone rather than loading by id.
            this.map.GraphicId = 0;
            this.backgroundImage = backgroundImage;
            Initialize();
            // This must follow Initialize, because the view model is only created there.
            viewModel.DuplicateBackground(backgroundImage);
        }

        /// <summary>
        /// Raised with null event args after a site change has reloaded the site-dependent branches
        /// and reapplied the filter.
        /// </summary>
        public event EventHandler ViewModelSiteChanged;

        /// <summary>
        /// The order matters: the view model exists before its handlers are attached, the widgets
        /// exist before bindings and commands refer to them, and okCancel is built before it is
        /// passed to SetActionButtons.
        /// </summary>
        private void Initialize()
        {
            Help = GetHelpFilePath.MapDetailsWindow;
            IsScrollable = false;

            viewModel = new MapBuilderViewModel();

            // Each site change cancels any earlier run and recreates the token first. A reload
            // still in progress for the previous site then ends in the OperationCanceledException
            // catch instead of rebuilding the tree.
            viewModel.SiteChanged += async (o, e) =>
                                     {
                                         Cancel(recreateToken: true);
                                         try
                                         {
                                             leftContentPanelWidget.IsBusy = true;
                                             await viewModel.LoadSiteDependentReferences(CancellationToken);
                                             // Only doors, relays, inputs and system items depend
                                             // on the site. The maps, video and intrusion branches
                                             // built in Created are left as they are.
                                             BuildSiteDependentBranches();
                                             // Filtering again applies the current search text to
                                             // the new leaves.
                                             viewModel.Filter();

                                             ViewModelSiteChanged?.Invoke(this, null);

                                             leftContentPanelWidget.IsBusy = false;
                                         }
                                         catch (OperationCanceledException)
                                         {
                                         }
                                     };

            // Branches are expanded only for a non-empty search. Clearing the search keeps
            // whatever expansion state the branches already have.
            viewModel.FilterCompleted += (o, e) =>
                                         {
                                             if (!string.IsNullOrEmpty(viewModel.FilterText))
                                             {
                                                 ExpandBranchesIfContainsResult();
                                             }
                                         };

            InitializeComponents();
            InitializeBindings();
            InitializeCommands();

            SetActionButtons(okCancel);
        }

        /// <summary>
        /// Runs once the view is created. The sequence is: load references, build both branch
        /// groups, fill the site combo box, initialize MapControl for the current mode, then start
        /// change tracking.
        /// </summary>
        public override async void Created()
        {
            base.Created();

            try
            {
                IsBusy = true;

                await viewModel.LoadReferences(CancellationToken);

                // The branches must exist before InitializeComboBox and the filter run, because
                // the filter works over the component view models that BuildBranchLeaf registers.
                BuildSiteDependentBranches();
                BuildIndependentBranches();

                InitializeComboBox();

                // With map null, the lifted comparison null > 0 is false, so both add and
                // duplicate (GraphicId 0) fall to the else branch. Only edit loads the stored map
                // by id.
                if (map?.GraphicId > 0)
                {
                    await mapControl.InitializeAsync(map.GraphicId);

                    // The remove-image button and the add button's caption follow this flag
                    // through bindings.
                    viewModel.BackgroundImageExist = mapControl.BackgroundImage?.ImageBuffer != null;
                }
                else
                {
                    await mapControl.LoadMapDblClickDefinitionsAsync();
                }

                // Initializing the map control does set all values to default, 
                // so passing in the map as a parameter here fixes this issue.
                if (map?.GraphicId == 0)
                {
                    // The duplicate starts with empty names, so the user has to name the copy
                    // before the validator allows a save.
                    map.PrimaryName = null;
                    map.SecondaryName = null;
                    await mapControl.InitializeAsync(map, backgroundImage);
                }
                else if (map == null)
                {
                    // Add mode. map?.GraphicId == 0 is false for a null map, so this branch alone
                    // handles a fresh map.
                    await mapControl.InitializeAsync(null, null);
                }

                // The splash reminder shows only when nothing is placed. A null MapItems counts as
                // empty, because null != true.
                viewModel.ShowAddMapReminder = mapControl.MapItems?.Any() != true;
                viewModel.Filter();

                // Tracking starts only after initialization, so values loaded into the map are not
                // counted as user changes.
                this.StartTrackingChanges(mapControl.ViewModel.Map);

                IsBusy = false;
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// Connects widget state to the view models. The one-way converter bindings re-evaluate
        /// their lambdas whenever the watched property changes, even when the lambda reads other
        /// state.
        /// </summary>
        private void InitializeBindings()
        {
            // Applied to every branch so that, while a filter is active, a branch with no visible
            // leaf collapses. Without a filter every branch stays visible.
            void BindBranchOnFilter(NTreeViewItem branch)
            {
                this.Binding(viewModel, model => model.IsFiltered)
                    .On(branch, w => w.Visibility)
                    .Converter(new FuncConverter<ENVisibility>(() =>
                                                                {
                                                                    var visibility = ENVisibility.Visible;
                                                                    if (viewModel.IsFiltered)
                                                                    {
                                                                        visibility = HasVisibleItems(branch?.Items)
                                                                                         ? ENVisibility.Visible
                                                                                         : ENVisibility.Collapsed;
                                                                    }

                                                                    return visibility;
                                                                }))
                    .OneWay();

                // Dirty hack for clearing up the focus to a node. This is the only way to remove the focus when this
                // node is disabled.
                this.Binding(viewModel, model => model.IsFiltered)
                    .On(branch, w => w.Enabled)
                    .Converter(new FuncConverter<bool>(() =>
                                                       {
                                                           // Enabled is bound to IsFiltered only as a trigger.
                                                           // The value depends solely on whether any leaf is
                                                           // visible, so an empty branch is disabled even
                                                           // without a filter.
                                                           var visibility = true;

                                                           if (!HasVisibleItems(branch?.Items))
                                                           {
                                                               visibility = false;
                                                           }

                                                           return visibility;
                                                       }))
                    .OneWay();
            }

            BindBranchOnFilter(doorBranch);
            BindBranchOnFilter(relayBranch);
            BindBranchOnFilter(inputBranch);
            BindBranchOnFilter(mapBranch);
            BindBranchOnFilter(cameraBranch);
            BindBranchOnFilter(videoViewBranch);
            BindBranchOnFilter(videoServerBranch);
            BindBranchOnFilter(intrusionPanelBranch);
            BindBranchOnFilter(intrusionComponentBranch);
            BindBranchOnFilter(systemBranch);

            // The four arrow buttons split the orientation into ranges: Down 0–89, Left 90–179, Up
            // 180–269, Right 270–360. A button is disabled when the selected item already points
            // into its range. For example, orientation 90 disables only Left.
            this.Binding(mapControl.ViewModel, m => m.SelectedMapOrientation)
                .On(pointDownButton, w => w.Enabled)
                .Converter(new FuncConverter<bool>(() => ShouldEnableArrowButton(0, 89)))
                .OneWay();

            this.Binding(mapControl.ViewModel, m => m.SelectedMapOrientation)
                .On(pointLeftButton, w => w.Enabled)
                .Converter(new FuncConverter<bool>(() => ShouldEnableArrowButton(90, 179)))
                .OneWay();

            this.Binding(mapControl.ViewModel, m => m.SelectedMapOrientation)
                .On(pointUpButton, w => w.Enabled)
                .Converter(new FuncConverter<bool>(() => ShouldEnableArrowButton(180, 269)))
                .OneWay();

            this.Binding(mapControl.ViewModel, m => m.SelectedMapOrientation)
                .On(pointRightButton, w => w.Enabled)
                .Converter(new FuncConverter<bool>(() => ShouldEnableArrowButton(270, 360)))
                .OneWay();

            this.Binding(viewModel, model => model.BackgroundImageExist)
                .On(removeMapImageButton, w => w.Enabled)
                .OneWay();

            this.Binding(viewModel, model => model.BackgroundImageExist)
                .On(addMapImageButton, w => w.Content)
                .Converter(new FuncConverter<NWidget>(() => viewModel.BackgroundImageExist
                                                                ? (NWidget)new NLabel(SR.ChangeMapImage)
                                                                : new NLabel(SR.AddMapImage)))
                .OneWay();

            // Two-way, so typing in the search box drives the view model's FilterText and clearing
            // FilterText empties the box.
            this.Binding(viewModel, model => model.FilterText)
                .On(autoCompleteSearchBox.TextBox, w => w.Text)
                .TwoWay();

            // The combo box items are added in SiteGateways order by InitializeComboBox, so
            // SelectedSiteIndex is also an index into SiteGateways.
            this.Binding(viewModel, m => m.SelectedSiteIndex)
                .On(siteGatewayComboBox, w => w.SelectedIndex)
                .TwoWay();

            this.Binding(mapControl.ViewModel, m => m.IsMapItemSelected)
                .On(pointerLabel, w => w.Enabled)
                .OneWay();

            this.Binding(mapControl.ViewModel, m => m.IsMapItemSelected)
                .On(removeIconButton, w => w.Enabled)
                .OneWay();

            // Both the site selector and the search box are disabled together whenever the view
            // model reports SiteGatewayEnabled as false.
            this.Binding(viewModel, m => m.SiteGatewayEnabled)
                .On(siteGatewayComboBox, w => w.Enabled)
                .OneWay();

            this.Binding(viewModel, m => m.SiteGatewayEnabled)
                .On(autoCompleteSearchBox.TextBox, w => w.Enabled)
                .OneWay();

            this.Binding(viewModel, model => model.NoResultsFound)
                .On(noResultsFound, w => w.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
                .OneWay();

            this.Binding(viewModel, model => model.ResultsFound)
                .On(componentList, w => w.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
                .OneWay();

            this.Binding(viewModel, model => model.ShowAddMapReminder)
                .On(noMapImageSplashPanel, w => w.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
                .OneWay();

            // The primary name binding carries error association and an error message label, so
            // validation failures on PrimaryName show next to the primary name field. The
            // secondary name has no such wiring.
            this.Binding(mapControl.ViewModel, model => model.PrimaryName)
                .On(mapNameControl.PrimaryLanguage, w => w.Text)
                .ErrorAssociation(mapNameControl.PrimaryLanguageLabel)
                .ErrorMessage(mapNameControl.PrimaryLanguageErrorMessageLabel)
                .TwoWay();

            this.Binding(mapControl.ViewModel, model => model.SecondaryName)
                .On(mapNameControl.SecondaryLanguage, w => w.Text)
                .TwoWay();
        }

        /// <summary>
        /// Every button action is registered here. All except Cancel run with the loader active.
        /// </summary>
        private void InitializeCommands()
        {
            // Cancel runs without the loader (activeLoader: false); leaving when there are unsaved changes is
            // handled by the navigation and tracking layer.
            Command(() =>
                    {
                        Navigation.PopView(ENWindowResult.Cancel);
                    })
                .ClickOn(
                    okCancel.CancelButton,
                    activeLoader: false
                );

            // Each arrow sets the angle that falls inside its own enable range in
            // InitializeBindings (Up 180, Left 90, Down 0, Right 270). After a click, that same
            // button turns disabled.
            Command(async () =>
                    {
                        await mapControl.ChangeArrowDirectionAsync(180);
                    })
                .ClickOn(
                    pointUpButton,
                    activeLoader: true
                );

            Command(async () =>
                    {
                        await mapControl.ChangeArrowDirectionAsync(90);
                    })
                .ClickOn(
                    pointLeftButton,
                    activeLoader: true
                );

            Command(async () =>
                    {
                        await mapControl.ChangeArrowDirectionAsync(0);
                    })
                .ClickOn(
                    pointDownButton,
                    activeLoader: true
                );

            Command(async () =>
                    {
                        await mapControl.ChangeArrowDirectionAsync(270);
                    })
                .ClickOn(
                    pointRightButton,
                    activeLoader: true
                );

            Command(() =>
                    {
                        // The button is enabled only while IsMapItemSelected is true, which is
                        // what keeps SelectedMapItem set here.
                        mapControl.SelectedMapItem.Remove();
                    })
                .ClickOn(
                    removeIconButton,
                    activeLoader: true
                );

            // Save reads the map from the control at click time, then passes only the
            // MapObjectModel of each placed item to the view model. Validation with
            // MapBuilderValidator is attached to this command.
            Command(mapControl, control => async () =>
                                           {
                                               var map = control.Map;
                                               await viewModel.SaveMapAsync(map, mapControl.MapItems.Select(w => w.MapItem), CancellationToken);

                                               // Tracking is cleared before popping, so leaving
                                               // after a successful save is not treated as leaving
                                               // with unsaved changes.
                                               ClearTrackingChanges();
                                               // The caller receives the GraphicId as read from the
                                               // map after the save has completed.
                                               Navigation.PopView(ENWindowResult.OK, map.GraphicId);
                                           })
                .ClickOn(
                    okCancel.OkButton,
                    activeLoader: true
                )
                .Validate(new MapBuilderValidator());

            Command(() =>
                    {
                        // The allowed extensions come from the server settings, trimmed of
                        // surrounding spaces. Only one file can be picked.
                        var dialog = new NOpenFileDialog
                                     {
                                         FileTypes = new[]
                                                     {
                                                         new NFileDialogFileType(
                                                             SR.ImageFiles,
                                                             ApplicationContext.Current.ServerSettings.MapImageUploadExtensions.Select(a => a.Trim()).ToArray()
                                                         )
                                                     },
                                         SelectedFilter = 0,
                                         MultiSelect = false,
                                         Title = SR.SelectAddMapImageToAdd
                                     };
                        dialog.RequestShow();
                        dialog.Closed += arg =>
                                         {
                                             if (arg.Result == ENCommonDialogResult.OK)
                                             {
                                                 try
                                                 {
                                                     // The view model updates its Image first, and
                                                     // MapControl then takes that image. When the view
                                                     // model throws, the map background is left
                                                     // unchanged.
                                                     viewModel.ChangeBackground(arg.Files.First());
                                                     mapControl.ChangeBackground(viewModel.Image);
                                                 }
                                                 catch (ArgumentException e)
                                                 {
                                                     // An ArgumentException is reported under the
                                                     // file-size title, and a BadImageFormatException
                                                     // under the generic error title.
                                                     ApplicationContext.Current.WindowManager.ShowError(SR.FileSize, e.Message);
                                                 }
                                                 catch (BadImageFormatException e)
                                                 {
                                                     ApplicationContext.Current.WindowManager.ShowError(SR.Error, e.Message);
                                                 }
                                             }
                                         };
                    })
                .ClickOn(
                    addMapImageButton,
                    activeLoader: true
                );

            Command(() =>
                    {
                        try
                        {
                            // Passing null clears the background through the same path used to set
                            // one.
                            viewModel.ChangeBackground(null);
                            mapControl.ChangeBackground(viewModel.Image);
                        }
                        catch (ArgumentException e)
                        {
                            ApplicationContext.Current.WindowManager.ShowError(SR.FileSize, e.Message);
                        }
                    })
                .ClickOn(
                    removeMapImageButton,
                    activeLoader: true
                );
        }

        public override NWidget GetCenterWidget()
        {
            return mainPanel;
        }

        /// <summary>
        /// Handler for MapControl's item collection changes. It keeps the splash reminder and the
        /// draggable state of the tree leaves in step with what is placed.
        /// </summary>
        private void MapItemsCollectionChanged(object sender, EventArgs e)
        {
            viewModel.ShowAddMapReminder = mapControl.MapItems?.Any() != true;

            RefreshEnableStates();
        }

        /// <summary>
        /// A leaf becomes disabled when any placed map item has the same MapItem.Id, and every
        /// other leaf is re-enabled. Leaf_MouseDown refuses disabled leaves, which stops a
        /// component from being placed twice. This walks every leaf against every placed item.
        /// </summary>
        private void RefreshEnableStates()
        {
            for (var i = 0; i < componentList.Items.Count; i++)
            {
                for (var j = 0; j < componentList.Items[i].Items.Count; j++)
                {
                    componentList.Items[i].Items[j].Enabled = true;

                    foreach (var mapItem in mapControl.MapItems)
                    {
                        // Only the Id is compared. The break stops at the first match because one
                        // match is enough to disable the leaf.
                        if (componentList.Items[i].Items[j].Tag is ComponentTreeViewItemViewModel item &&
                            item.MapItem.Id == mapItem.MapItem.Id
                        )
                        {
                            componentList.Items[i].Items[j].Enabled = false;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Expands every branch that still has a visible leaf after filtering. Branches are never
        /// collapsed here.
        /// </summary>
        private void ExpandBranchesIfContainsResult()
        {
            ExpandBranchIfContainsResult(doorBranch);
            ExpandBranchIfContainsResult(relayBranch);
            ExpandBranchIfContainsResult(inputBranch);
            ExpandBranchIfContainsResult(mapBranch);
            ExpandBranchIfContainsResult(cameraBranch);
            ExpandBranchIfContainsResult(videoViewBranch);
            ExpandBranchIfContainsResult(videoServerBranch);
            ExpandBranchIfContainsResult(intrusionPanelBranch);
            ExpandBranchIfContainsResult(intrusionComponentBranch);
            ExpandBranchIfContainsResult(systemBranch);
        }

        /// <summary>
        /// Scans the branch's children until a visible one is found. A branch that is empty, or
        /// whose children are all collapsed, keeps its current expansion state.
        /// </summary>
        private void ExpandBranchIfContainsResult(NTreeViewItem branch)
        {
            var expand = false;

            var iterator = branch.Items.GetIterator();
            do
            {
                var item = iterator.Current;
                if (item != null && item.Visibility == ENVisibility.Visible)
                {
                    expand = true;
                    break;
                }
            } while (iterator.MoveNext());

            if (expand)
            {
                // ReSharper disable once PossibleNullReferenceException
                branch.Expanded = true;
            }
        }

        /// <summary>
        /// Clicking a branch header toggles it. Stopping propagation keeps the click from reaching
        /// the tree's own handling.
        /// </summary>
        private void Branch_MouseDown(NMouseButtonEventArgs arg)
        {
            arg.StopPropagation();

            var branch = (NTreeViewItem)arg.CurrentTargetNode;
            branch.Expanded = !branch.Expanded;
        }

        /// <summary>
        /// Starts a drag of a component onto the map. It needs a left button press, a drag-drop
        /// that can be requested, and an enabled leaf carrying a component view model.
        /// </summary>
        private void Leaf_MouseDown(NMouseButtonEventArgs arg)
        {
            arg.StopPropagation();
            if (arg.Button == ENMouseButtons.Left)
            {
                if (NDragDrop.CanRequestDragDrop())
                {
                    if (arg.CurrentTargetNode is NTreeViewItem item && item.Enabled && item.Tag is ComponentTreeViewItemViewModel model)
                    {
                        var dataObject = new NDataObject();
                        // The whole view model travels in the data object under the files format,
                        // while MapItemDrop below tells MapControl which map item is being
                        // dropped.
                        dataObject.SetData(NDataFormat.FilesFormat, model);

                        var dragDropObject = new NDragDropSource(ENDragDropEffects.All);

                        dragDropObject.DragStarting += e =>
                                                       {
                                                           // The splash reminder is hidden while dragging so it
                                                           // does not cover the map area under the cursor.
                                                           viewModel.ShowAddMapReminder = false;

                                                           var icon = MapControl.GetMainIconImage(
                                                               model.MapItem.Component,
                                                               model.MapItem.SubComponent,
                                                               model.Component is DoorFieldModel doorModel ? doorModel.ElevatorCab == true : false,
                                                               true
                                                           );

                                                           // The 32×32 preview icon is disabled so it does not
                                                           // take mouse input of its own while it follows the
                                                           // cursor.
                                                           iconDrag = new NImageBox(icon)
                                                                      {
                                                                          Enabled = false,
                                                                          Width = 32,
                                                                          Height = 32
                                                                      };

                                                           mainPanel.Add(iconDrag);
                                                       };

                        dragDropObject.DragEnded += e =>
                                                    {
                                                        mainPanel.Remove(iconDrag);
                                                        // Recomputed after the drop or abort, so the
                                                        // reminder returns only when the map is still empty.
                                                        viewModel.ShowAddMapReminder = mapControl.MapItems?.Any() != true;
                                                    };

                        dragDropObject.QueryDragAction += e =>
                                                          {
                                                              var mousePosition = NMouse.ScreenPosition;
                                                              mainPanel.TryScreenToLocal(mousePosition, out var localPosition);
                                                              // The icon is centered horizontally over the cursor
                                                              // and sits 2 px above it. For a cursor at local
                                                              // (400, 300), it is placed at (384, 266).
                                                              iconDrag.X = localPosition.X - iconDrag.Width / 2d;
                                                              iconDrag.Y = localPosition.Y - iconDrag.Height - 2d;
                                                          };

                        // This is set before RequestDragDrop so MapControl already knows the
                        // dragged item when the drop arrives.
                        mapControl.MapItemDrop = model.MapItem;

                        NDragDrop.RequestDragDrop(dragDropObject, dataObject);
                    }
                }
            }
        }

        /// <summary>
        /// Creates all widgets and nests them. The Add order fixes the child indices that the
        /// layout formulas in SetMainLayout and SetWidgetLayout refer to as $Parent.0, $Parent.1
        /// and so on.
        /// </summary>
        private void InitializeComponents()
        {
            mainPanel = new NUserPanel
                        {
                            VerticalPlacement = ENVerticalPlacement.Fill,
                            HorizontalPlacement = ENHorizontalPlacement.Fill
                        };

            leftColumnPanel = new NUserPanel
                              {
                                  UserClass = "MapBuilderSideBar"
                              };

            topBarPanel = new NStackPanel();
            topBarScrollContent = CreateHorizontalScrollContent(topBarPanel);

            primaryNamePanel = new NStackPanel
                               {
                                   Direction = ENHVDirection.LeftToRight,
                                   UserClass = "Dark",
                                   Padding = new NMargins(20, 15)
                               };

            // FillMode Last gives the remaining width to the last child, the right-hand panel that
            // holds the pointer controls.
            mapTopPanel = new NStackPanel
                          {
                              Direction = ENHVDirection.LeftToRight,
                              FillMode = ENStackFillMode.Last,
                              // Apply same wider side page paddings as in case of general Save/Close/Delete buttons
                              // used in e.g. Operation Configuration -> Add New Operator
                              Padding = new NMargins(30, 15),
                              HorizontalSpacing = 15
                          };

            mapTopLeftPanel = new NStackPanel
                              {
                                  Direction = ENHVDirection.LeftToRight,
                                  HorizontalSpacing = 10
                              };

            // In a right-to-left stack the first widget added sits at the right edge. On screen
            // this reads pointer label, Up, Down, Left, Right, then Remove icon.
            mapTopRightPanel = new NStackPanel
                               {
                                   Direction = ENHVDirection.RightToLeft,
                                   HorizontalSpacing = 5
                               };

            savePanel = new NStackPanel
                        {
                            Padding = new NMargins(30, 10)
                        };

            siteGatewayComboBox = new CComboBox();

            autoCompleteSearchBox = CreateControl(
                () => new AutoCompleteControl(null, null, SR.SearchHint)
            );
            autoCompleteSearchBox.AutoSearchType = AutoSearchOption.OnTyping;

            componentList = new CTreeView
                            {
                                UserClass = "TreeViewWidget",
                                HScrollMode = ENScrollMode.Never
                            };

            // Edit mode is on because this view places and moves items. The collection-changed
            // subscription drives RefreshEnableStates.
            mapControl = CreateControl(() => new MapControl(GetContextMenus(), editMode: true));
            mapControl.MapItemsCollectionChanged += MapItemsCollectionChanged;

            addMapImageButton = new CSecondaryButton(SR.AddMapImage);
            removeMapImageButton = new CSecondaryButton(SR.RemoveMapImage);
            pointerLabel = new NLabel(SR.PointerPosition);
            pointUpButton = new CSecondaryButton(SR.Top);
            pointDownButton = new CSecondaryButton(SR.Bottom);
            pointLeftButton = new CSecondaryButton(SR.Left);
            pointRightButton = new CSecondaryButton(SR.Right);
            removeIconButton = new CSecondaryButton(SR.RemoveIcon)
                               {
                                   Margins = new NMargins(15, 0, 0, 0)
                               };

            okCancel = new COkCancel(SR.Save);

            mapNameControl = CreateControl(
                () => new NamingControl(ENHVDirection.LeftToRight)
                      {
                          ShowTitle = false,
                          ComponentType = ComponentType.MapComponent
                      }
            );

            // Child indices of the left column: 0 is this combo box, 1 is leftContentPanelWidget,
            // 2 is noResultsFound.
            leftColumnPanel.Add(siteGatewayComboBox);

            leftContentPanelContainer = new NUserPanel();
            // Inside the container, the search box is child 0 and componentList is child 1.
            // componentList's Y formula depends on this order.
            leftContentPanelContainer.Add(autoCompleteSearchBox);
            leftContentPanelContainer.Add(componentList);

            leftContentPanelWidget = new ContentPanelWidget(leftContentPanelContainer);

            leftColumnPanel.Add(leftContentPanelWidget);

            savePanel.Add(okCancel);
            primaryNamePanel.Add(mapNameControl);

            mapTopLeftPanel.Add(addMapImageButton);
            mapTopLeftPanel.Add(removeMapImageButton);

            mapTopRightPanel.Add(removeIconButton);
            mapTopRightPanel.Add(pointRightButton);
            mapTopRightPanel.Add(pointLeftButton);
            mapTopRightPanel.Add(pointDownButton);
            mapTopRightPanel.Add(pointUpButton);
            mapTopRightPanel.Add(pointerLabel);

            mapTopPanel.Add(mapTopLeftPanel);
            mapTopPanel.Add(mapTopRightPanel);

            // The top bar rows are stacked in Add order: save button, map name, then image and
            // pointer controls.
            topBarPanel.Add(savePanel);
            topBarPanel.Add(primaryNamePanel);
            topBarPanel.Add(mapTopPanel);

            // Note that the order here will be later important in other places, so changes in the widgets have to be reflected 
            // also in SetLayout/widget bounds settings onwards.
            noResultsFound = new CH3Label(SR.NoResultsFound)
                             {
                                 UserClass = "Italic"
                             };

            leftColumnPanel.Add(noResultsFound);

            noMapImageSplashPanel = new NSingleVisiblePanel
                                    {
                                        HorizontalPlacement = ENHorizontalPlacement.Fill,
                                        VerticalPlacement = ENVerticalPlacement.Fill
                                    };

            noMapImageReminderLabel = new CH1Label(text: SR.NoMapImage + "\n" + SR.SelectAddMapImageToAdd)
                                      {
                                          HorizontalPlacement = ENHorizontalPlacement.Center,
                                          VerticalPlacement = ENVerticalPlacement.Center,
                                          TextAlignment = ENContentAlignment.MiddleCenter,
                                          UserClass = "Italic"

                                      };

            // The splash panel is added to mainPanel after MapControl with the same bounds, so
            // while visible it occupies the map area.
            noMapImageSplashPanel.Add(noMapImageReminderLabel);

            BuildComponentList();

            SetMainLayout();
            SetWidgetLayout();
        }

        /// <summary>
        /// Sets the four box properties as formula strings. The formulas are evaluated against the
        /// widget and its parent, and they can refer to siblings by child index.
        /// </summary>
        private void SetLayout(NWidget widget, string x, string y, string width, string height)
        {
            widget.SetFx(NBoxElement.XProperty, x);
            widget.SetFx(NBoxElement.YProperty, y);
            widget.SetFx(NBoxElement.WidthProperty, width);
            widget.SetFx(NBoxElement.HeightProperty, height);
        }

        private void SetWidgetLayout()
        {
            // Centered with 15 px each side. In the 230 px left column, the combo box is 200 px
            // wide at X 15.
            SetLayout(siteGatewayComboBox, "($Parent.Width - Width) / 2", "10", "$Parent.Width - 30", "DesiredHeight");

            // Placed 8 px below child 0, the combo box, and stretched to the bottom of the column.
            SetLayout(leftContentPanelWidget, "0", "$Parent.0.Y + $Parent.0.Height + 8", "$Parent.Width", "$Parent.Height - Y");

            // Vertically, the label lines up with a nested child reached through child 1, the
            // content widget. This depends on the Add order of both the column and the content
            // container.
            SetLayout(noResultsFound, "($Parent.Width - Width) / 2", "$Parent.1.Y + $Parent.1.0.1.Y", "DesiredWidth", "DesiredHeight");

            SetLayout(autoCompleteSearchBox, "($Parent.Width - Width) / 2", "8", "$Parent.Width - 30", "DesiredHeight");
            // Starts 30 px below the search box and fills the remaining height of the container.
            SetLayout(componentList, "0", "$Parent.0.Y + $Parent.0.Height + 30", "$Parent.Width", "$Parent.Height - Y");
        }

        /// <summary>
        /// The left column is fixed at 230 px. The top bar fills the remaining width, and
        /// MapControl and the splash panel take the area below the top bar and to the right of the
        /// column. For a 1200 × 800 main panel with a 100 px top bar, the map is 970 × 700 at (230,
        /// 100).
        /// </summary>
        private void SetMainLayout()
        {
            var p = "$Parent";
            var pc0 = p + ".0"; // Left column of the map builder.
            var pc1 = p + ".1"; // Top bar of the map builder.

            // This Add order defines pc0 as the left column and pc1 as the top bar scroll content.
            // Reordering these calls breaks every formula below.
            mainPanel.Add(leftColumnPanel);
            mainPanel.Add(topBarScrollContent);
            mainPanel.Add(mapControl);
            mainPanel.Add(noMapImageSplashPanel);

            SetLayout(leftColumnPanel, "0", "0", "230", "$Parent.Height");

            SetLayout(topBarScrollContent, $"{pc0}.Width", "0", $"{p}.Width - {pc0}.Width", "DesiredHeight");
            SetLayout(mapControl.GetWidget(), $"{pc0}.Width", $"{pc1}.Height", $"{p}.Width - {pc0}.Width", $"{p}.Height - {pc1}.Height");
            SetLayout(noMapImageSplashPanel, $"{pc0}.Width", $"{pc1}.Height", $"{p}.Width - {pc0}.Width", $"{p}.Height - {pc1}.Height");

            topBarScrollContent.ApplyMouseWheelOnHorizontalAxis();
            // The expression passed here is the width left over once the left column is taken from
            // the main panel.
            AllowHorizontalStretchButNoShrink(topBarScrollContent, $"$Parent.{p}.Width - $Parent.{pc0}.Width");
        }

        /// <summary>
        /// Creates the ten fixed root branches in display order and makes each header toggle on
        /// click. The leaves are added later by the Build*Branches methods.
        /// </summary>
        private void BuildComponentList()
        {
            componentList.Items.Add(
                doorBranch = new NTreeViewItem(new CH4Label(SR.Doors))
                             {
                                 UserClass = "TreeViewRoot"
                             }
            );

            componentList.Items.Add(
                relayBranch = new NTreeViewItem(new CH4Label(SR.Relays))
                              {
                                  UserClass = "TreeViewRoot"
                              }
            );

            componentList.Items.Add(
                inputBranch = new NTreeViewItem(new CH4Label(SR.Inputs))
                              {
                                  UserClass = "TreeViewRoot"
                              }
            );

            componentList.Items.Add(
                mapBranch = new NTreeViewItem(new CH4Label(SR.Maps))
                            {
                                UserClass = "TreeViewRoot"
                            }
            );

            componentList.Items.Add(
                cameraBranch = new NTreeViewItem(new CH4Label(SR.Cameras))
                               {
                                   UserClass = "TreeViewRoot"
                               }
            );

            componentList.Items.Add(
                videoViewBranch = new NTreeViewItem(new CH4Label(SR.VideoViews))
                                  {
                                      UserClass = "TreeViewRoot"
                                  }
            );

            componentList.Items.Add(
                videoServerBranch = new NTreeViewItem(new CH4Label(SR.VideoServers))
                                    {
                                        UserClass = "TreeViewRoot"
                                    }
            );

            componentList.Items.Add(
                intrusionPanelBranch = new NTreeViewItem(new CH4Label(SR.IntrusionPanels))
                                       {
                                           UserClass = "TreeViewRoot"
                                       }
            );

            componentList.Items.Add(
                intrusionComponentBranch = new NTreeViewItem(new CH4Label(SR.IntrusionComponents))
                                           {
                                               UserClass = "TreeViewRoot"
                                           }
            );

            componentList.Items.Add(
                systemBranch = new NTreeViewItem(new CH4Label(SR.System))
                               {
                                   UserClass = "TreeViewRoot"
                               }
            );

            doorBranch.MouseDown += Branch_MouseDown;
            relayBranch.MouseDown += Branch_MouseDown;
            inputBranch.MouseDown += Branch_MouseDown;
            mapBranch.MouseDown += Branch_MouseDown;
            cameraBranch.MouseDown += Branch_MouseDown;
            videoViewBranch.MouseDown += Branch_MouseDown;
            videoServerBranch.MouseDown += Branch_MouseDown;
            intrusionPanelBranch.MouseDown += Branch_MouseDown;
            intrusionComponentBranch.MouseDown += Branch_MouseDown;
            systemBranch.MouseDown += Branch_MouseDown;
        }

        /// <summary>
        /// Creates one draggable leaf and the MapObjectModel it would place: 32×32 in size,
        /// orientation 0 (which sits in the Down range), and an empty double-click description. It
        /// also registers the leaf's view model in the site-dependent or site-independent list that
        /// the filter works on.
        /// </summary>
        private void BuildBranchLeaf(
            object component,
            NTreeViewItem branch,
            ComponentType type,
            string title,
            int id,
            SubComponentType subType = SubComponentType.Undefined,
            bool siteDependant = false
        )
        {
            var viewModelComponent = new ComponentTreeViewItemViewModel(component);
            var mapItem = new MapObjectModel
                          {
                              Id = id,
                              Component = type,
                              SubComponent = subType,
                              ComponentDescription = title,
                              XSize = 32,
                              YSize = 32,
                              Orientation = 0,
                              DoubleClickDescription = string.Empty
                          };
            viewModelComponent.MapItem = mapItem;

            var leaf = new NTreeViewItem(new NLabel(title) { TextWrapMode = ENTextWrapMode.FullWord }) { Tag = viewModelComponent, UserClass = "TreeViewElement" };
            leaf.MouseDown += Leaf_MouseDown;
            leaf.Cursor = NCursor.GetMoveCursor();
            branch.Items.Add(leaf);

            // Leaf visibility follows the component view model, and the filter sets that
            // visibility. The branch bindings then read it through HasVisibleItems.
            this.Binding(viewModelComponent, m => m.Visibility)
                .On(leaf, w => w.Visibility)
                .OneWay();

            if (siteDependant)
            {
                viewModel.SiteDependantComponents.Add(viewModelComponent);
            }
            else
            {
                viewModel.SiteIndependantComponents.Add(viewModelComponent);
            }
        }

        /// <summary>
        /// Rebuilds only the door, relay, input and system branches, and starts a fresh
        /// site-dependent list. It is called from Created and on every site change.
        /// </summary>
        private void BuildSiteDependentBranches()
        {
            viewModel.SiteDependantComponents = new List<ComponentTreeViewItemViewModel>();

            doorBranch.Items.Clear();
            relayBranch.Items.Clear();
            inputBranch.Items.Clear();
            systemBranch.Items.Clear();

            viewModel.Doors?.ForEach(c => BuildBranchLeaf(c, doorBranch, c.Component, c.Description, c.Id, siteDependant: true));
            viewModel.Relays?.ForEach(c => BuildBranchLeaf(c, relayBranch, c.Component, c.Description, c.Id, siteDependant: true));
            viewModel.Inputs?.ForEach(c => BuildBranchLeaf(c, inputBranch, c.Component, c.Description, c.Id, siteDependant: true));

            // An operator whose AccountId is above 0 sees only site entries. Otherwise the
            // multisite gateways are added as DataRootModel entries, and both groups are sorted
            // together by description.
            if (ApplicationContext.Current.SmartService.Operator.AccountId > 0)
            {
                viewModel.SiteGateways?
                         .Where(g => g.Component == ComponentType.Site)
                         .OrderBy(root => root.Description)
                         .ForEach(c => BuildBranchLeaf(c, systemBranch, c.Component, c.Description, c.Id, siteDependant: true));
            }
            else
            {
                viewModel.SiteGateways?
                         .Where(g => g.Component == ComponentType.Site)
                         .Concat(viewModel.MultisiteGateways?.Select(g => new DataRootModel { Id = g.Id, Component = g.Component, Description = g.Description }) ?? Enumerable.Empty<DataRootModel>())
                         .OrderBy(root => root.Description)
                         .ForEach(c => BuildBranchLeaf(c, systemBranch, c.Component, c.Description, c.Id, siteDependant: true));
            }

            // Connections come next, followed by at most one gateway: the one whose position in
            // SiteGateways equals SelectedSiteIndex. For example, with SiteGateways [SiteA,
            // GatewayB], index 1 adds GatewayB and index 0 adds none. These entries and the
            // controllers are appended after the sorted sites, unsorted.
            viewModel.Connections?
                     .Select(c => new DataRootModel { Id = c.Id, Component = c.Component, Description = c.Description })
                     .Concat(viewModel.SiteGateways?.Where(c => c.Component == ComponentType.Gateway && viewModel.SiteGateways.IndexOf(c) == viewModel.SelectedSiteIndex) ?? Enumerable.Empty<DataRootModel>())
                     .ForEach(c => BuildBranchLeaf(c, systemBranch, c.Component, c.Description, c.Id, siteDependant: true));

            viewModel.Controllers?.ForEach(c => BuildBranchLeaf(c, systemBranch, c.Component, c.Description, c.Id, siteDependant: true));
        }

        /// <summary>
        /// Built once in Created, because these lists do not change with the site. Maps are keyed
        /// by GraphicId, while every other component is keyed by Id.
        /// </summary>
        private void BuildIndependentBranches()
        {
            viewModel.SiteIndependantComponents = new List<ComponentTreeViewItemViewModel>();

            viewModel.Maps?.ForEach(c => BuildBranchLeaf(c, mapBranch, c.Component, c.Description, c.GraphicId, siteDependant: false));
            viewModel.Cameras?.ForEach(c => BuildBranchLeaf(c, cameraBranch, c.Component, c.Description, c.Id, siteDependant: false));
            viewModel.VideoViews?.ForEach(c => BuildBranchLeaf(c, videoViewBranch, c.Component, c.Description, c.Id, siteDependant: false));
            viewModel.VideoServers?.ForEach(c => BuildBranchLeaf(c, videoServerBranch, c.Component, c.Description, c.Id, siteDependant: false));
            viewModel.IntrusionPanels?.ForEach(c => BuildBranchLeaf(c, intrusionPanelBranch, c.Component, c.Description, c.Id, siteDependant: false));
            // Partitions, virtual keypads and zones all share one branch and are told apart by
            // their SubComponent.
            viewModel.IntrusionPartitions?.ForEach(c => BuildBranchLeaf(c, intrusionComponentBranch, c.Component, c.Description, c.Id, c.SubComponent, siteDependant: false));
            viewModel.IntrusionVirtualKeypads?.ForEach(c => BuildBranchLeaf(c, intrusionComponentBranch, c.Component, c.Description, c.Id, c.SubComponent, siteDependant: false));
            viewModel.IntrusionZones?.ForEach(c => BuildBranchLeaf(c, intrusionComponentBranch, c.Component, c.Description, c.Id, c.SubComponent, siteDependant: false));
        }

        private void InitializeComboBox()
        {
            // Each item keeps its model in Tag, and the item order matches SiteGateways so that
            // index-based lookups line up.
            viewModel.SiteGateways?.ForEach(item => { siteGatewayComboBox.Items.Add(new NComboBoxItem(item.Description) { Tag = item }); });
        }

        /// <summary>
        /// Returns false when no map item is selected, or when the selected orientation lies within
        /// [lowEnd, highEnd] inclusive. Otherwise it returns true.
        /// </summary>
        private bool ShouldEnableArrowButton(int lowEnd, int highEnd)
        {
            if (!mapControl.ViewModel.IsMapItemSelected)
            {
                return false;
            }

            var orientation = mapControl.ViewModel.SelectedMapOrientation;
            if (orientation >= lowEnd && orientation <= highEnd)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// A null collection returns false, because i &lt; null is false for the lifted comparison
        /// and the loop never runs. An empty collection also returns false.
        /// </summary>
        internal static bool HasVisibleItems(NTreeViewItemCollection items)
        {
            for (var i = 0; i < items?.Count; i++)
            {
                if (items[i].Visibility == ENVisibility.Visible)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
