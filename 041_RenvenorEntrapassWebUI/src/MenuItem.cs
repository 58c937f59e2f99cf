using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI
{
    using System;

    using Nevron.Nov.Dom;
    using Renvenor.Entrapass.SmartService.Client.Business.Models;
    using Renvenor.Entrapass.Web.UI.Converters;

    /// <summary>
    /// Represents a menu item.
    /// </summary>
    public class MenuItem : ViewModelBase
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MenuItem"/> class.
        /// You should use this constructor if the menu item has some associated view.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="iconDark">The icon dark.</param>
        /// <param name="iconLight">The icon light.</param>
        /// <param name="operatorRight">The operator right.</param>
        /// <param name="title">The title.</param>
        /// <param name="state">The state.</param>
        /// <param name="view">The view.</param>
        public MenuItem(
            int id,
            NImage iconDark,
            NImage iconLight,
            AccessSimpleRights? operatorRight,
            string title,
            MenuItemState state,
            Func<IView> view = null)
        {
            Id = id;
            ImageDark = iconDark;
            ImageLight = iconLight;
            // Reads the ImageDark property, so ImageDark must be assigned first. The icon box
            // always starts with the dark image, and ImageLight is not used here.
            var image = new NImageBox(ImageDark)
            {
                UserClass = "MenuItemIcon",
                HorizontalPlacement = ENHorizontalPlacement.Center,
                VerticalPlacement = ENVerticalPlacement.Center
            };
            Icon = image;
            // Assigning this runs the setter, which computes OperatorRightVisibility before
            // Visible is set below.
            OperatorRight = operatorRight;
            // The stored flag is true, but Visible still reports false unless the operator right
            // resolves to Visible.
            Visible = true;
            Title = title;
            State = state;
            View = view;
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// Gets the identifier.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        public int Id { get; }

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        /// <value>
        /// The state.
        /// </value>
        public MenuItemState State
        {
            get { return GetProperty<MenuItemState>(); }
            set { SetProperty(value); }
        }
        
        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>
        /// The title.
        /// </value>
        public string Title
        {
            get { return GetProperty<string>(); }
            private set { SetProperty(value); }
        }
        
        /// <summary>
        /// Gets or sets the icon.
        /// </summary>
        /// <value>
        /// The icon.
        /// </value>
        public NImageBox Icon
        {
            get { return GetProperty<NImageBox>(); }
            private set { SetProperty(value); }
        }
        
        /// <summary>
        /// Gets or sets the image in dark theme.
        /// </summary>
        /// <value>
        /// The image dark.
        /// </value>
        public NImage ImageDark
        {
            get { return GetProperty<NImage>(); }
            private set { SetProperty(value); }
        }

        /// <summary>
        /// Gets or sets the image in light theme.
        /// </summary>
        /// <value>
        /// The image light.
        /// </value>
        public NImage ImageLight
        {
            get { return GetProperty<NImage>(); }
            private set { SetProperty(value); }
        }

        /// <summary>
        /// Gets or sets the operator right.
        /// </summary>
        /// <value>
        /// The operator right.
        /// </value>
        public AccessSimpleRights? OperatorRight
        {
            get { return GetProperty<AccessSimpleRights?>(); }
            set
            {
                SetProperty(value);
                var converter = new AccessSimpleRightsToENVisibilityConverter();
                // This passes the property value just stored, not the raw argument.
                var visibility = converter.ConvertTo(null, null, OperatorRight, null) as ENVisibility?;
                // A null or non-ENVisibility result from the converter collapses the item.
                OperatorRightVisibility = visibility ?? ENVisibility.Collapsed;
            }
        }

        /// <summary>
        /// Gets the associated view.
        /// </summary>
        /// <value>
        /// The view.
        /// </value>
        public Func<IView> View { get; }
        
        #endregion

        /// <summary>
        /// Gets or sets the operator right visibility.
        /// </summary>
        /// <value>
        /// The operator right visibility.
        /// </value>
        private ENVisibility OperatorRightVisibility
        {
            get
            {
                return GetProperty<ENVisibility>();
            }
            set
            {
                SetProperty(value);
                // Visible and HiddenMenuItemVisible are derived from this value, so their bindings
                // must be refreshed.
                OnPropertyChanged("Visible");
                OnPropertyChanged("HiddenMenuItemVisible");
            }
        }
        
        /// <summary>
        /// Gets or sets the visible.
        /// </summary>
        /// <value>
        /// The visible.
        /// </value>
        public bool Visible
        {
            get
            {
                // The access right overrides the stored flag. The flag is kept, so it takes effect
                // again once the right resolves to Visible.
                if (OperatorRightVisibility != ENVisibility.Visible)
                {
                    return false;
                }
                return GetProperty<bool>();
            }
            set
            {
                SetProperty(value);
                // HiddenMenuItemVisible is the inverse of this flag, so its bindings must be
                // refreshed too.
                OnPropertyChanged("HiddenMenuItemVisible");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [hidden menu item visible].
        /// </summary>
        /// <value>
        /// <c>true</c> if [hidden menu item visible]; otherwise, <c>false</c>.
        /// </value>
        public bool HiddenMenuItemVisible
        {
            get 
            {
                // Without the right, both this and Visible are false, so the item shows in neither
                // place. With the right and a stored flag of false, Visible is false and this is
                // true.
                if (OperatorRightVisibility != ENVisibility.Visible)
                {
                    return false;
                }
                return !Visible; 
            }
            // This writes the stored Visible flag even when the right is missing, so the value
            // applies once the right is granted.
            set { Visible = !value; }
        }

        #region Public Operators

        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        /// <param name="menuItem1">The menu item1.</param>
        /// <param name="menuItem2">The menu item2.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator ==(MenuItem menuItem1, MenuItem menuItem2)
        {
            // This also covers two nulls, which are equal.
            if (ReferenceEquals(menuItem1, menuItem2))
            {
                return true;
            }
            // Only the left side can be null here. A non-null left with a null right goes to
            // Equals.
            if (ReferenceEquals(menuItem1, null))
            {
                return false;
            }
            return menuItem1.Equals(menuItem2);
        }

        /// <summary>
        /// Implements the operator !=.
        /// </summary>
        /// <param name="menuItem1">The menu item1.</param>
        /// <param name="menuItem2">The menu item2.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator !=(MenuItem menuItem1, MenuItem menuItem2)
        {
            return !(menuItem1 == menuItem2);
        }

        #endregion

        #region Overridden Methods

        /// <summary>
        /// Determines whether the specified <see cref="object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Identity is the Id alone, so items with the same Id but different titles or states
            // compare equal.
            if (obj is MenuItem menuItem)
            {
                return Id == menuItem.Id;
            }
            // Any other object, including null, falls back to base equality.
            return base.Equals(obj);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode()
        {
            // This hashes only the Id, matching Equals.
            return Id.GetHashCode();
        }

        #endregion
    }
}
