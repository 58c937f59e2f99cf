/*
 * Builds one selectable tile of a hierarchy session: an image and a wrapped title stacked inside a
 * user panel, with a state icon and a counter badge laid over it that stay collapsed until shown.
 * The tile keeps the model object it stands for, its type and a site gateway id for callers. A
 * left click marks the tile Active, clears Active from every item of the parent session and raises
 * ItemSelected. ForceSelect raises the same event from code. Items sort by name, ignoring case.
 */
using System;
using Nevron.Nov;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Connections;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Installation.HardwareSetup;

namespace Renvenor.Entrapass.Web.UI.Controls.Hierarchy
{
    /// <summary>
    ///     Serves as base for grid/canvas items in <see cref="HierarchyControlSession" />
    /// </summary>
    public class HierarchyItem : ControlBase, IComparable<HierarchyItem>, IHierarchyItem
    {
        private string _controllerDescription;
        private Nevron.Nov.UI.NLabel _controllerCount;
        private string _name;
        private object _itemRef;
        /// <summary>
        /// Kept so that a click can clear the Active class from the other items in the same
        /// session.
        /// </summary>
        private HierarchyControlSession _parent;
        private NStackPanel _itemStackPanel;
        private NUserPanel _mainPanel;
        private NImageBox _image;
        private NImageBox _stateIcon;
        private int _siteGatewayId;
        private Type _itemType;

        /// <summary>
        ///     Creates the item item based off the <see cref="NImageBox" /> and name
        /// </summary>
        public HierarchyItem(             object itemRef,
                                          NImageBox image,
                                          string name,
                                          HierarchyControlSession parent,
                                          Type itemType = null,
                                          string controllerDescription = null,
                                          int siteId = 0)
        {
            _mainPanel = new NUserPanel() { UserClass = $"HierarchyItem" };
            // Tag points back to this item, so code that holds only the widget can find the item.
            _itemStackPanel = new NStackPanel
            {
                Tag = this,

                Direction = ENHVDirection.TopToBottom,
                FillMode = ENStackFillMode.Last,
                FitMode = ENStackFitMode.Last,
                HorizontalSpacing = 10,
            };

            // These formulas inset the stack panel by 2 on every side. It starts at (2, 2) and is
            // 4 narrower and 4 shorter than its parent, which leaves a 2-unit border.
            _itemStackPanel.SetFx(NBoxElement.XProperty, "2.0");
            _itemStackPanel.SetFx(NBoxElement.YProperty, "2.0");
            _itemStackPanel.SetFx(NBoxElement.HeightProperty, "$Parent.Height - 4.0");
            _itemStackPanel.SetFx(NBoxElement.WidthProperty, "$Parent.Width - 4.0");

            _itemStackPanel.MouseUp += StackPanel_MouseUp;

            _stateIcon = new NImageBox { UserClass = "HierarchyStateIcon", Visibility = ENVisibility.Collapsed };
            // The state icon and the counter below use the same position formulas and the same 22
            // by 22 size, so they occupy the same spot.
            _stateIcon.SetFx(NBoxElement.XProperty, "$Parent.0.0.X - (Width / 4.0) + 10");
            _stateIcon.SetFx(NBoxElement.YProperty, "$Parent.0.0.Y - (Height / 4.0) + 10");
            _stateIcon.SetFx(NBoxElement.WidthProperty, "22.0");
            _stateIcon.SetFx(NBoxElement.HeightProperty, "22.0");

            _controllerCount = new Nevron.Nov.UI.NLabel() {UserClass = "HierarchyCounter", Visibility = ENVisibility.Collapsed, TextAlignment = ENContentAlignment.MiddleCenter};
            _controllerCount.SetFx(NBoxElement.XProperty, "$Parent.0.0.X - (Width / 4.0) + 10");
            _controllerCount.SetFx(NBoxElement.YProperty, "$Parent.0.0.Y - (Height / 4.0) + 10");
            _controllerCount.SetFx(NBoxElement.WidthProperty, "22.0");
            _controllerCount.SetFx(NBoxElement.HeightProperty, "22.0");

            _image = image;
            _name = name;
            _itemRef = itemRef;
            _parent = parent;
            _controllerDescription = controllerDescription;

            // A site gateway supplies its own Id. Any other item takes the siteId argument, which
            // defaults to 0.
            if (itemRef is SiteGatewayFieldModel siteGateway)
                _siteGatewayId = siteGateway.Id;
            else
                _siteGatewayId = siteId;

            _itemType = itemType;

            var titleLabel = new Nevron.Nov.UI.NLabel(_name) { TextWrapMode = ENTextWrapMode.WordWrap, TextAlignment = ENContentAlignment.MiddleLeft };

            _itemStackPanel.Add(_image);
            _itemStackPanel.Add(titleLabel);

            //Add stackpanel to this control
            _mainPanel.Add(_itemStackPanel);
            _mainPanel.Add(_stateIcon);
            _mainPanel.Add(_controllerCount);

        }

        /// <summary>
        ///     Event exposed for notifying when this item is selected
        /// </summary>
        public event EventHandler<HierarchyControlArgs> ItemSelected;

        /// <summary>
        /// Item is a separate settable slot, unrelated to ItemRef, which is fixed in the
        /// constructor.
        /// </summary>
        public object Item { get; set; }

        public object ItemRef
        {
            get { return _itemRef; }
        }

        /// <summary>
        ///     The identifier for this item
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        public NImageBox Image
        {
            get { return _image; }
        }

        public NImageBox StateIcon
        {
            get => _stateIcon;
            set => _stateIcon = value;
        }

        public NLabel ControllerCount
        {
            get => _controllerCount;
            set => _controllerCount = value;
        }

        public State ItemState { get; set; }

        public Type ItemType => _itemType;

        public ControllerFieldModel ControllerFieldModel { get; set; }

        public ConnectionFieldModel ConnectionFieldModel { get; set; }
        public string ControllerDescription
        {
            get => _controllerDescription;
            set => _controllerDescription = value;
        }

        public int SiteGatewayId
        {
            get => _siteGatewayId;
            set => _siteGatewayId = value;
        }

        private void StackPanel_MouseUp(NMouseButtonEventArgs arg)
        {
            // Only a left button release selects the item; other buttons are ignored.
            if (arg.Button != ENMouseButtons.Left)
                return;

            // Clicking an item that is already active returns early, so ItemSelected is not raised
            // again for it.
            if (_mainPanel.HasUserClass("Active"))
                return;

            // Clears Active from every item in the parent session before marking this one. As a
            // result, at most one item selected by clicking is active at a time.
            foreach (var item in _parent.Items)
            {
                item.GetWidget().RemoveUserClass("Active");
            }

            _mainPanel.AddUserClass("Active");

            ItemSelected?.Invoke(this, new HierarchyControlArgs(_mainPanel, this));
        }

        /// <summary>
        /// Unlike a click, this neither checks for an existing Active class nor clears it from the
        /// other items. It raises ItemSelected even if the item was already active.
        /// </summary>
        public void ForceSelect()
        {
            _mainPanel.AddUserClass("Active");

            ItemSelected?.Invoke(this, new HierarchyControlArgs(_mainPanel, this));
        }

        /// <summary>
        /// Compares names with the invariant culture and ignores case, so "door" and "Door" compare
        /// as equal (0).
        /// </summary>
        public int CompareTo(HierarchyItem other)
        {
            return string.Compare(Name, other.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        ///     Returns the UI component
        /// </summary>
        public override NWidget GetWidget()
        {
            return _mainPanel;
        }

        /// <summary>
        /// Disables the main panel and everything in it.
        /// </summary>
        public void NotDefined()
        {
            _mainPanel.Enabled = false;
        }
    }
}
