/*
 * A small modal window listing floor groups by description, with each list item carrying its model
 * in Tag. Selecting an item stores that model and enables OK; OK and Cancel both set the native
 * window's result and close it. OpenFloorGroupWindow creates the view, wraps it in a 400 by 400
 * modal native window and shows it. It then returns the view so that the caller can read the
 * result and the selection.
 */
namespace Renvenor.Entrapass.Web.UI.Configuration.AccessLevel.FloorGroupWindow
{
    using System.Collections.Generic;
    using Nevron.Nov.Layout;
    using Nevron.Nov.UI;
    using Renvenor.Entrapass.SmartService.Client.Business.Models.Groups;
    using Renvenor.Entrapass.Web.UI.Analytics;
    using Renvenor.Entrapass.Web.UI.Controls;
    using Renvenor.Entrapass.Web.UI.Mvvm;
    using Renvenor.Entrapass.Web.UI.NativeWindow;
    using Renvenor.Entrapass.Web.UI.Resources;

    /// <summary>
    /// Modal floor group picker of the access level editor: lists the site's floor groups and gives
    /// the one chosen through SelectedFloorGroup once OK is clicked.
    /// </summary>
    public class FloorGroupWindowView : WindowViewBase
    {
        private readonly IEnumerable<FloorGroupFieldModel> floorGroups;

        private NDockPanel mainPanel;

        private NListBox floorGroupListBox;

        private COkCancel okCancelButton;

        public FloorGroupWindowView(IEnumerable<FloorGroupFieldModel> floorGroups) : base(ViewNameHelper.CreateViewName(ViewTopSection.Configuration, ViewSubSection.AccessLevel))
        {
            // A null list is replaced by an empty one, so the window opens with no items instead
            // of failing in InitializeComponents.
            this.floorGroups = floorGroups ?? new List<FloorGroupFieldModel>();
            this.Title = SR.FloorGroup;
            this.InitializeComponents();
        }

        /// <summary>
        /// The floor group chosen in the list; null until an item is selected.
        /// </summary>
        public FloorGroupFieldModel SelectedFloorGroup { get; private set; }

        public static FloorGroupWindowView OpenFloorGroupWindow(IEnumerable<FloorGroupFieldModel> floorGroups)
        {
            var window = ViewManager.Create(() => new FloorGroupWindowView(floorGroups));

            // The native window's own OK/Cancel is turned off because the view supplies its own
            // COkCancel buttons.
            var nativeWindow = new NativeWindowViewModel(window)
            {
                Modal = true,
                OkCancel = false,
                Width = 400,
                Height = 400
            };
            ApplicationContext.Current.WindowManager.Show(nativeWindow);
            return window;
        }

        protected override NWidget GetContentWidget()
        {
            return this.mainPanel;
        }

        private void InitializeComponents()
        {
            this.mainPanel = new NDockPanel { VerticalSpacing = 10 };
            // OK starts disabled, so it cannot be clicked before a floor group is chosen.
            this.okCancelButton = new COkCancel(SR.Select)
            {
                OkButton = { Enabled = false }
            };
            this.floorGroupListBox = new NListBox { Selection = new NListBoxSelection { Mode = ENSelectionMode.Single } };
            foreach (var floorGroup in this.floorGroups)
            {
                this.floorGroupListBox.Items.Add(new NListBoxItem(floorGroup.Description) { Tag = floorGroup });
            }

            // Tag is read back as a FloorGroupFieldModel; an item without one leaves the selection
            // null and OK disabled.
            this.floorGroupListBox.Selection.Selected += args =>
            {
                this.SelectedFloorGroup = args.Item.Tag as FloorGroupFieldModel;
                this.okCancelButton.OkButton.Enabled = this.SelectedFloorGroup != null;
            };

            this.Command(() =>
            {
                // The result is set before Close, so that it is already in place when the window
                // closes.
                this.NativeWindowViewModel.WindowResult = ENWindowResult.OK;
                this.NativeWindowViewModel.Close();
            }).ClickOn(this.okCancelButton.OkButton);

            this.Command(() =>
            {
                this.NativeWindowViewModel.WindowResult = ENWindowResult.Cancel;
                this.NativeWindowViewModel.Close();
            }).ClickOn(this.okCancelButton.CancelButton);

            // The buttons are added first and docked at the bottom; the list, docked in the
            // center, takes the remaining space.
            this.mainPanel.Add(this.okCancelButton, ENDockArea.Bottom);
            this.mainPanel.Add(this.floorGroupListBox, ENDockArea.Center);
        }
    }
}
