/*
 * A grid tile for one device, built on GridViewItem. The constructor lays out the icons, the
 * description and the right-hand state panel, and binds the description label to a small view
 * model. It also restyles the pin button whenever PinnedChanged fires. Each side button is tagged
 * with the tile, and on mouse-up it raises SideElementClicked with the event args, so one handler
 * can find the tile through Tag and the button through UserId. Derived tiles add their own state
 * icons through AddRightElement.
 */
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Controls.GridView
{
    /// <summary>
    /// Tile of one device (door, relay, input, intrusion component): its state icon and name, the
    /// state icons that derived tiles add on the right, and the side buttons Pin, Monitored and
    /// FullStatus, each tagged with the tile, whose clicks the screen handles.
    /// </summary>
    public class DeviceGridViewItem : GridViewItem
    {
        /// <summary>
        /// Holds the description that the label is bound to.
        /// </summary>
        private readonly DeviceGridItemViewModel viewModel = new DeviceGridItemViewModel();
        private NStackPanel rightPanel;
        private CH5Label descriptionLabel;
        private NButton pinButton;
        private NButton monitoredButton;
        private NButton fullStatusButton;
        /// <summary>
        /// Backing field for Monitored, whose setter also restyles the button.
        /// </summary>
        private bool monitored;

        public DeviceGridViewItem() : base(true)
        {
            this.InitializeDeviceComponents();
            this.Binding(this.viewModel, vm => vm.Description).On(this.descriptionLabel, l => l.Text).OneWay();
            // The Pin button gets the "Active" class while the tile is pinned. Monitored does the
            // same for its button in its own setter.
            this.PinnedChanged += (sender, item) => this.pinButton.UserClass = this.Pinned ? "Active" : string.Empty;
        }

        /// <summary>
        /// Raised by a click on a side button; the button is the event's current target.
        /// </summary>
        public event Function<NMouseButtonEventArgs> SideElementClicked;

        /// <summary>
        /// Set by the owner. Nothing in this class reads it.
        /// </summary>
        public IComponent DeviceFieldModel { get; set; }

        public string Description
        {
            get => this.viewModel.Description;
            set => this.viewModel.Description = value;
        }

        public bool Monitored
        {
            get => this.monitored;
            set
            {
                this.monitored = value;
                // Setting the value restyles the button at once. The value only drives the style
                // and is not sent anywhere.
                this.monitoredButton.UserClass = value ? "Active" : string.Empty;
            }
        }

        public NImageBox DeviceIcon { get; private set; }

        public NImageBox SaltoStateIcon { get; private set; }

        public NImageBox SaltoBatteryIcon { get; private set; }

        public NImageBox SaltoStateUpgradeIcon { get; private set; }

        /// <summary>
        /// Adds state icons after those already on the right of the tile.
        /// </summary>
        protected void AddRightElement(params NWidget[] widgets)
        {
            foreach (var widget in widgets)
            {
                this.rightPanel.Add(widget);
            }
        }

        private void InitializeDeviceComponents()
        {
            this.DeviceIcon = new NImageBox { UserClass = "DeviceIcon" };
            // The state icon starts collapsed. The battery and upgrade icons start visible.
            this.SaltoStateIcon = new NImageBox { UserClass = "SmallStateIcon", Visibility = ENVisibility.Collapsed };
            this.SaltoBatteryIcon = new NImageBox { UserClass = "SmallStateIcon" };
            this.SaltoStateUpgradeIcon = new NImageBox { UserClass = "SmallStateIcon" };
            this.descriptionLabel = new CH5Label { TextWrapMode = Nevron.Nov.Graphics.ENTextWrapMode.WordWrap };
            this.rightPanel = new NStackPanel { Direction = ENHVDirection.LeftToRight, UserClass = "DeviceStatePanel" };

            var iconPanel = new NStackPanel { Direction = ENHVDirection.LeftToRight };
            iconPanel.Add(this.DeviceIcon);
            iconPanel.Add(this.SaltoStateIcon);
            iconPanel.Add(this.SaltoBatteryIcon);
            iconPanel.Add(this.SaltoStateUpgradeIcon);

            // The container holds, in order, the icons, the description and the right panel.
            this.container.AddUserClass("DeviceItemPanel");
            this.container.Add(iconPanel);
            this.container.Add(this.descriptionLabel);
            this.container.Add(this.rightPanel);

            // The Pin button is created with no image.
            this.pinButton = this.CreateSideButton("Pin", null);
            this.monitoredButton = this.CreateSideButton("Monitored", CResources.Image_Various_eye_open_normal_small_png);
            this.fullStatusButton = this.CreateSideButton("FullStatus", CResources.Image_Various_full_status_normal_small_png);
        }

        private NButton CreateSideButton(string userId, Nevron.Nov.Graphics.NImage image)
        {
            // A null image gives an empty button.
            var button = image != null ? new NButton(new NImageBox(image)) : new NButton();
            button.UserId = userId;
            // The Tag lets the click handler find the tile from the button.
            button.Tag = this;
            // Fires on mouse-up of any mouse button.
            button.MouseUp += arg => this.SideElementClicked?.Invoke(arg);
            this.sidePanel.Add(button);
            return button;
        }
    }
}
