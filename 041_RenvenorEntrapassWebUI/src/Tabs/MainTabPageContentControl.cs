/*
 * Builds a two-pane split tab view and keeps it in step with a MainTabPageViewModel. Each pane
 * shows an item's view under a header holding an icon, a title, a dirty marker, a direction-switch
 * button and a close button. The constructor builds the widget tree, then binds view-model
 * properties one-way onto those widgets, then wires commands and a PropertyChanged handler. The
 * bindings and commands reference the widgets, so that order is required. The view model's
 * SelectedItem is the shared state: a pane mouse-down sets it, the handler restyles the headers
 * and sends analytics, and the close methods read it to choose a close button.
 */
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System;
using System.ComponentModel;
using System.Globalization;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Tabs
{
    /// <summary>
    /// Wraps a CSplitter whose Pane1 shows the view model's FirstItem and whose Pane2 shows its
    /// SecondItem; GetWidget hands out the splitter as the root widget.
    /// </summary>
    public class MainTabPageContentControl : ControlBase
    {
        #region Fields

        /// <summary>
        /// Source of every binding and command; its FirstItem and SecondItem are dereferenced while
        /// the bindings are built, so both must be set before construction.
        /// </summary>
        private readonly MainTabPageViewModel viewModel;
        private CSplitter splitter;

        /// <summary>
        /// First-pane widgets, nested as main dock panel, header container, header dock panel, then
        /// a title stack (icon, title, dirty marker) and an action stack (switch button, close
        /// button).
        /// </summary>
        private NDockPanel firstItemMainPanel;
        private NContentHolder firstItemContentHolder;
        private NContentHolder firstItemHeaderContainerContentHolder;
        private NDockPanel firstItemHeaderPanel;
        private NStackPanel firstItemTitlePanel;
        private NContentHolder firstItemIconContentHolder;
        private NLabel firstItemTitleLabel;
        private NLabel firstItemIsDirtyLabel;
        private NStackPanel firstItemActionPanel;
        /// <summary>
        /// Wraps the switch button so that binding its Angle rotates the arrow to point along the
        /// split direction.
        /// </summary>
        private NTransformContent firstPanelSwitchTransformContent;
        private CLabelSecondaryImageButton firstPanelSwitchButton;
        private CLabelSecondaryImageButton firstPanelCloseButton;

        /// <summary>
        /// Second-pane widgets, built with the same nesting as the first pane's and placed in
        /// Pane2.
        /// </summary>
        private NDockPanel secondItemMainPanel;
        private NContentHolder secondItemContentHolder;
        private NContentHolder secondItemHeaderContainerContentHolder;
        private NDockPanel secondItemHeaderPanel;
        private NStackPanel secondItemTitlePanel;
        private NContentHolder secondItemIconContentHolder;
        private NLabel secondItemTitleLabel;
        private NLabel secondItemIsDirtyLabel;
        private NStackPanel secondItemActionPanel;
        private NTransformContent secondPanelSwitchTransformContent;
        private CLabelSecondaryImageButton secondPanelSwitchButton;
        private CLabelSecondaryImageButton secondPanelCloseButton;

        #endregion

        #region Constructors

        public MainTabPageContentControl(MainTabPageViewModel viewModel)
        {
            this.viewModel = viewModel;

            // Components must exist before bindings and commands, because both attach to these
            // fields and would otherwise hit null widgets.
            InitializeComponents();
            InitializeBindings();
            InitializeCommands();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Reads and writes the splitter directly; the view model's SplitFactor is copied in only
        /// once, at construction and only when split, so later changes are not pushed back to the
        /// view model.
        /// </summary>
        public double SplitFactor
        {
            get => splitter.SplitFactor;
            set => splitter.SplitFactor = value;
        }

        #endregion

        #region Methods

        public override NWidget GetWidget()
        {
            return splitter;
        }

        /// <summary>
        /// Clicks the selected pane's close button so the same Destroy path runs as for a user
        /// click. It does nothing when not split, or when SelectedItem is neither item.
        /// </summary>
        public void CloseCurrentSplit()
        {
            if (viewModel.IsSplit)
            {
                if (viewModel.SelectedItem == viewModel.FirstItem)
                {
                    firstPanelCloseButton.DoClick();
                }
                else if (viewModel.SelectedItem == viewModel.SecondItem)
                {
                    secondPanelCloseButton.DoClick();
                }
            }
        }

        /// <summary>
        /// Mirror of CloseCurrentSplit that closes the unselected pane; for example, with
        /// SecondItem selected the first pane's close button is clicked.
        /// </summary>
        public void CloseOtherSplit()
        {
            if (viewModel.IsSplit)
            {
                if (viewModel.SelectedItem == viewModel.FirstItem)
                {
                    secondPanelCloseButton.DoClick();
                }
                else if (viewModel.SelectedItem == viewModel.SecondItem)
                {
                    firstPanelCloseButton.DoClick();
                }
            }
        }

        private void InitializeBindings()
        {
            Binding(viewModel, vm => vm.SplitDirection).On(splitter, w => w.Direction)
                .OneWay();

            // Hiding the thumb when not split stops the single remaining pane from being resized.
            Binding(viewModel, vm => vm.IsSplit).On(splitter.Thumb, w => w.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
                .OneWay();

            // The lambda ignores its input and reads IsSplit and Docked from the view model
            // itself. The same instance can therefore serve both bindings below, and either
            // property change recomputes the whole padding. Example: split and not docked gives
            // NMargins(5, 0, 5, 5); not split gives 0 whatever Docked is.
            var booleanToMarginsConverter = new BooleanToMarginsConverter(b =>
            {
                if (!viewModel.IsSplit)
                    return new NMargins(0);
                return viewModel.Docked ? new NMargins(5) : new NMargins(5, 0, 5, 5);
            });

            Binding(viewModel, vm => vm.IsSplit).On(splitter, w => w.Padding)
                .Converter(booleanToMarginsConverter)
                .OneWay();
            
            Binding(viewModel, vm => vm.Docked).On(splitter, w => w.Padding)
                .Converter(booleanToMarginsConverter)
                .OneWay();

            // When split, the near-side offset mode is used. When not split, the mode is chosen
            // from the current selection at conversion time; see ConvertBoolToSplitterSplitMode.
            Binding(viewModel, vm => vm.IsSplit).On(splitter, w => w.SplitMode)
                .Converter(new BooleanToSplitterSplitModeConverter(b =>
                {
                    if (b)
                        return ENSplitterSplitMode.OffsetFromNearSide;

                    return ConvertBoolToSplitterSplitMode();
                }))
                .OneWay();

            // Gives each pane a 100-unit minimum along the split axis; see
            // ENHVDirectionToSizeConverter.
            Binding(viewModel, vm => vm.SplitDirection).On(splitter.Pane1, w => w.MinSize)
                .Converter(new ENHVDirectionToSizeConverter())
                .OneWay();

            Binding(viewModel, vm => vm.IsSplit).On(firstItemHeaderPanel, w => w.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
                .OneWay();

            // The add-180 flag is computed once, from SplitDirection at the moment this binding is
            // created, and is not re-evaluated later. If it was RightToLeft here, a later
            // TopToBottom yields 90 + 180 = 270.
            Binding(viewModel, vm => vm.SplitDirection).On(firstPanelSwitchTransformContent, w => w.Angle)
                .Converter(new ENHVDirectionToAngleConverter(viewModel.SplitDirection == ENHVDirection.BottomToTop || viewModel.SplitDirection == ENHVDirection.RightToLeft))
                .OneWay();

            // Icon changes replace the holder's content, which fires
            // FirstItemIconContentHolder_ChildrenChanged to show or collapse the icon.
            Binding(viewModel.FirstItem, vm => vm.Icon).On(firstItemIconContentHolder, w => w.Content)
                .Converter(new ObjectToWidgetConverter())
                .OneWay();

            Binding(viewModel.FirstItem, vm => vm.Title).On(firstItemTitleLabel, w => w.Text)
                .OneWay();

            // The "*" label's visibility follows the item's IsDirty flag.
            Binding(viewModel.FirstItem, vm => vm.IsDirty).On(firstItemIsDirtyLabel, w => w.Visibility)
                .Converter(new BooleanToENVisibilityConverter(false))
                .OneWay();
            
            // The item's view is converted to a widget and placed in the pane body beneath the
            // header.
            Binding(viewModel.FirstItem, vm => vm.View).On(firstItemContentHolder, w => w.Content)
                .Converter(new IWidgetToNWidgetConverter())
                .OneWay();
            
            Binding(viewModel, vm => vm.SplitDirection).On(splitter.Pane2, w => w.MinSize)
                .Converter(new ENHVDirectionToSizeConverter())
                .OneWay();
            
            Binding(viewModel, vm => vm.IsSplit).On(secondItemHeaderPanel, w => w.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
                .OneWay();

            Binding(viewModel, vm => vm.SplitDirection).On(secondPanelSwitchTransformContent, w => w.Angle)
                .Converter(new ENHVDirectionToAngleConverter(viewModel.SplitDirection == ENHVDirection.BottomToTop || viewModel.SplitDirection == ENHVDirection.RightToLeft))
                .OneWay();

            Binding(viewModel.SecondItem, vm => vm.Icon).On(secondItemIconContentHolder, w => w.Content)
                .Converter(new ObjectToWidgetConverter())
                .OneWay();

            Binding(viewModel.SecondItem, vm => vm.Title).On(secondItemTitleLabel, w => w.Text)
                .OneWay();

            Binding(viewModel.SecondItem, vm => vm.IsDirty).On(secondItemIsDirtyLabel, w => w.Visibility)
                .Converter(new BooleanToENVisibilityConverter(false))
                .OneWay();

            Binding(viewModel.SecondItem, vm => vm.View).On(secondItemContentHolder, w => w.Content)
                .Converter(new IWidgetToNWidgetConverter())
                .OneWay();
        }

        /// <summary>
        /// Subscribes to PropertyChanged so selection changes restyle the headers, then wires pane
        /// clicks, switch buttons and close buttons for both panes.
        /// </summary>
        private void InitializeCommands()
        {
            viewModel.PropertyChanged += ViewModel_PropertyChanged;

            // A mouse-down anywhere in Pane1 selects FirstItem; the resulting PropertyChanged
            // drives SetSelectedItem.
            Command(() => viewModel.SelectedItem = viewModel.FirstItem).MouseDownOn(splitter.Pane1);
            Command(viewModel, vm => vm.SwitchSplitDirection).ClickOn(firstPanelSwitchButton);
            // The lambda reads vm.FirstItem when clicked, so Destroy receives whatever item is
            // first at that time.
            Command(viewModel, vm => () => Destroy(vm.FirstItem)).ClickOn(firstPanelCloseButton, activeLoader: false);

            Command(() => viewModel.SelectedItem = viewModel.SecondItem).MouseDownOn(splitter.Pane2);
            Command(viewModel, vm => vm.SwitchSplitDirection).ClickOn(secondPanelSwitchButton);
            Command(viewModel, vm => () => Destroy(vm.SecondItem)).ClickOn(secondPanelCloseButton, activeLoader: false);
        }

        /// <summary>
        /// Asks the item's current view to destroy itself through ViewDestroyOptions, which it may
        /// mark as cancelled. If not cancelled, selection moves to the other item before this item
        /// is cleared. SplitDirection is then set to null, which the size converter maps to
        /// NSize.Zero and the angle converter treats as LeftToRight.
        /// </summary>
        private void Destroy(MainTabPageItemViewModel item)
        {
            // CurrentView must be non-null here, or Destroy throws before any state changes.
            var view = item.CurrentView;
            var viewDestroyOptions = new ViewDestroyOptions();

            // A view that sets Cancel leaves selection, item contents and split direction
            // untouched.
            view.Destroy(viewDestroyOptions);

            if (viewDestroyOptions.Cancel == false)
            {
                // The other item is chosen by comparing against FirstItem: closing FirstItem
                // selects SecondItem, anything else selects FirstItem.
                viewModel.SelectedItem = viewModel.FirstItem == item ? viewModel.SecondItem : viewModel.FirstItem;
                item.Clear();
                viewModel.SplitDirection = null;
            }
        }

        /// <summary>
        /// Only SelectedItem changes are handled; other property changes reach the widgets through
        /// the bindings instead.
        /// </summary>
        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(viewModel.SelectedItem))
            {
                SetSelectedItem();
            }
        }

        /// <summary>
        /// Moves the "Active" user class to the selected pane's header; any selection other than
        /// FirstItem counts as the second pane.
        /// </summary>
        private void SetSelectedItem()
        {
            if (viewModel.SelectedItem == viewModel.FirstItem)
            {
                firstItemHeaderPanel.AddUserClass("Active");
                secondItemHeaderPanel.RemoveUserClass("Active");
            }
            else
            {
                firstItemHeaderPanel.RemoveUserClass("Active");
                secondItemHeaderPanel.AddUserClass("Active");
            }

            // SelectedItem must be non-null here. With no view, a generic "Default View" screen
            // view is reported; otherwise the view sends its own analytics.
            if (viewModel.SelectedItem.View == null)
            {
                ApplicationContext.Current.Analytics.SendScreenView("Default View");
            }
            else
            {
                viewModel.SelectedItem.View.SendAnalytics();
            }
        }

        #endregion

        #region Components

        /// <summary>
        /// Builds both panes with the same nesting; the first header starts with "Active" and the
        /// second does not.
        /// </summary>
        private void InitializeComponents()
        {
            splitter = new CSplitter
            {
                SplitMode = ENSplitterSplitMode.OffsetFromNearSide,
                Direction = ENHVDirection.LeftToRight,
                UserClass = "MainTabSplitControl"
            };

            // SplitFactor is copied from the view model only when already split; otherwise the
            // splitter keeps its own default.
            if (viewModel.IsSplit)
            {
                splitter.SplitFactor = viewModel.SplitFactor;
            }

            //First item
            firstItemMainPanel = new NDockPanel();
            // The first item always goes in Pane1; the mouse-down command and the Pane1 min-size
            // binding depend on this placement.
            splitter.Pane1.Content = firstItemMainPanel;

            firstItemContentHolder = new NContentHolder();
            firstItemMainPanel.Add(firstItemContentHolder, ENDockArea.Center);

            firstItemHeaderContainerContentHolder = new NContentHolder { UserClass = "SplitTabHeader" };
            firstItemMainPanel.Add(firstItemHeaderContainerContentHolder, ENDockArea.Top);

            firstItemHeaderPanel = new NDockPanel { UserClass = "SplitTabHeader" };
            // Initial highlight before any SelectedItem change; SetSelectedItem takes over
            // afterwards.
            firstItemHeaderPanel.AddUserClass("Active");
            firstItemHeaderContainerContentHolder.Content = firstItemHeaderPanel;

            firstItemTitlePanel = new NStackPanel { Direction = ENHVDirection.LeftToRight, UserClass = "TabTitle" };
            firstItemHeaderPanel.Add(firstItemTitlePanel, ENDockArea.Center);

            firstItemIconContentHolder = new NContentHolder { UserClass = "TabTitleImage" };
            firstItemIconContentHolder.ChildrenChanged += FirstItemIconContentHolder_ChildrenChanged;
            firstItemTitlePanel.Add(firstItemIconContentHolder);

            firstItemTitleLabel = new NLabel();
            firstItemTitlePanel.Add(firstItemTitleLabel);

            firstItemIsDirtyLabel = new NLabel("*");
            firstItemTitlePanel.Add(firstItemIsDirtyLabel);

            firstItemActionPanel = new NStackPanel { Direction = ENHVDirection.LeftToRight, UserClass = "TabActionButtonContainer" };
            firstItemHeaderPanel.Add(firstItemActionPanel, ENDockArea.Right);

            // The first pane's switch button uses a right arrow and the second pane's a left
            // arrow; the transform binding then rotates each to suit the split direction.
            firstPanelSwitchButton = new CLabelSecondaryImageButton(CResources.Image_Various_arrow_right_normal_png)
            {
                InverseImage = CResources.Image_Various_arrow_right_inverse_png,
                InverseImageAlpha30 = CResources.Image_Various_arrow_right_inverse_30_png
            };
            firstPanelSwitchTransformContent = new NTransformContent(firstPanelSwitchButton);
            firstItemActionPanel.Add(firstPanelSwitchTransformContent);

            firstPanelCloseButton = new CLabelSecondaryImageButton(CResources.Image_Various_remove_normal_png)
            {
                InverseImage = CResources.Image_Various_remove_inverse_png,
                InverseImageAlpha30 = CResources.Image_Various_remove_inverse_30_png
            };
            firstItemActionPanel.Add(firstPanelCloseButton);

            //Second Item
            secondItemMainPanel = new NDockPanel();
            splitter.Pane2.Content = secondItemMainPanel;

            secondItemContentHolder = new NContentHolder();
            secondItemMainPanel.Add(secondItemContentHolder, ENDockArea.Center);

            secondItemHeaderContainerContentHolder = new NContentHolder { UserClass = "SplitTabHeader" };
            secondItemMainPanel.Add(secondItemHeaderContainerContentHolder, ENDockArea.Top);

            secondItemHeaderPanel = new NDockPanel { UserClass = "SplitTabHeader" };
            secondItemHeaderContainerContentHolder.Content = secondItemHeaderPanel;

            secondItemTitlePanel = new NStackPanel { Direction = ENHVDirection.LeftToRight, UserClass = "TabTitle" };
            secondItemHeaderPanel.Add(secondItemTitlePanel, ENDockArea.Center);

            secondItemIconContentHolder = new NContentHolder { UserClass = "TabTitleImage" };
            secondItemIconContentHolder.ChildrenChanged += SecondItemIconContentHolder_ChildrenChanged;
            secondItemTitlePanel.Add(secondItemIconContentHolder);

            secondItemTitleLabel = new NLabel();
            secondItemTitlePanel.Add(secondItemTitleLabel);

            secondItemIsDirtyLabel = new NLabel("*");
            secondItemTitlePanel.Add(secondItemIsDirtyLabel);

            secondItemActionPanel = new NStackPanel { Direction = ENHVDirection.LeftToRight, UserClass = "TabActionButtonContainer" };
            secondItemHeaderPanel.Add(secondItemActionPanel, ENDockArea.Right);

            secondPanelSwitchButton = new CLabelSecondaryImageButton(CResources.Image_Various_arrow_left_normal_png)
            {
                InverseImage = CResources.Image_Various_arrow_left_inverse_png,
                InverseImageAlpha30 = CResources.Image_Various_arrow_left_inverse_30_png
            };
            secondPanelSwitchTransformContent = new NTransformContent(secondPanelSwitchButton);
            secondItemActionPanel.Add(secondPanelSwitchTransformContent);

            secondPanelCloseButton = new CLabelSecondaryImageButton(CResources.Image_Various_remove_normal_png)
            {
                InverseImage = CResources.Image_Various_remove_inverse_png,
                InverseImageAlpha30 = CResources.Image_Various_remove_inverse_30_png
            };
            secondItemActionPanel.Add(secondPanelCloseButton);
            
        }

        /// <summary>
        /// Shows the icon holder only when its content is an image box whose image is taller than
        /// 5, and collapses it otherwise. Content that is not an NImageBox leaves the visibility
        /// unchanged.
        /// </summary>
        private void SecondItemIconContentHolder_ChildrenChanged(Nevron.Nov.Dom.NEventArgs arg)
        {
            if (secondItemIconContentHolder.Content is NImageBox secondItem)
            {
                if (secondItem.Image.Height > 5)
                {
                    secondItemIconContentHolder.Visibility = ENVisibility.Visible;
                }
                else
                {
                    secondItemIconContentHolder.Visibility = ENVisibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Same rule as the second pane's handler: an image height of 5 or less collapses the
        /// holder.
        /// </summary>
        private void FirstItemIconContentHolder_ChildrenChanged(Nevron.Nov.Dom.NEventArgs arg)
        {
            if (firstItemIconContentHolder.Content is NImageBox firstItem)
            {
                if (firstItem.Image.Height > 5)
                {
                    firstItemIconContentHolder.Visibility = ENVisibility.Visible;
                }
                else
                {
                    firstItemIconContentHolder.Visibility = ENVisibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Used when the splitter leaves split mode: Proportional if FirstItem is selected,
        /// otherwise OffsetFromFarSide.
        /// </summary>
        private ENSplitterSplitMode ConvertBoolToSplitterSplitMode()
        {
            if (viewModel.SelectedItem == viewModel.FirstItem)
                return ENSplitterSplitMode.Proportional;
            else
                return ENSplitterSplitMode.OffsetFromFarSide;
        }

        #endregion

        #region Converters
        /// <summary>
        /// Maps a split direction to a rotation: TopToBottom 90, BottomToTop 270, LeftToRight 0,
        /// RightToLeft 180, with null treated as LeftToRight. An optional 180 is added, so
        /// RightToLeft with the flag gives 360.
        /// </summary>
        private class ENHVDirectionToAngleConverter : TypeConverter
        {
            private bool add180Degrees;

            public ENHVDirectionToAngleConverter(bool add180Degrees = false)
            {
                this.add180Degrees = add180Degrees;
            }

            /// <summary>
            /// Conversion is offered only when the context describes an ENHVDirection or
            /// ENHVDirection? property and the target is NAngle; a null context always refuses.
            /// </summary>
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                if (context != null)
                {
                    if (context.PropertyDescriptor?.PropertyType == typeof(ENHVDirection) || context.PropertyDescriptor?.PropertyType == typeof(ENHVDirection?))
                    {
                        return destinationType == typeof(NAngle);
                    }
                }
                return false;
            }

            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
            {
                var direction = (ENHVDirection?) value ?? ENHVDirection.LeftToRight;

                double angle;

                switch (direction)
                {
                    case ENHVDirection.TopToBottom:
                        angle = 90;
                        break;

                    case ENHVDirection.BottomToTop:
                        angle = 270;
                        break;

                    case ENHVDirection.LeftToRight:
                        angle = 0;
                        break;

                    case ENHVDirection.RightToLeft:
                        angle = 180;
                        break;

                    default:
                        // Any value outside the four directions throws instead of producing an
                        // angle.
                        throw new InvalidEnumArgumentException();
                }

                if (add180Degrees)
                {
                    angle += 180;
                }

                return new NAngle(angle);
            }
        }

        /// <summary>
        /// Maps a split direction to a pane minimum size: vertical directions give NSize(0, 100),
        /// horizontal ones NSize(100, 0).
        /// </summary>
        private class ENHVDirectionToSizeConverter : TypeConverter
        {
            /// <summary>
            /// Accepts the same contexts as the angle converter, but targets NSize.
            /// </summary>
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                if (context != null)
                {
                    if (context.PropertyDescriptor?.PropertyType == typeof(ENHVDirection) || context.PropertyDescriptor?.PropertyType == typeof(ENHVDirection?))
                    {
                        return destinationType == typeof(NSize);
                    }
                }
                return false;
            }

            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
            {
                // A null direction, as after Destroy, falls to the default arm and yields
                // NSize.Zero, removing the minimum.
                var direction = (ENHVDirection?) value;

                return direction switch
                {
                    ENHVDirection.TopToBottom or ENHVDirection.BottomToTop => new NSize(0, 100),
                    ENHVDirection.LeftToRight or ENHVDirection.RightToLeft => new NSize(100, 0),
                    _ => NSize.Zero
                };
            }
        }

        #endregion
    }
}
