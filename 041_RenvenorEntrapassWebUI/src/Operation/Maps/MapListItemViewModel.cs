using System;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Maps;

namespace Renvenor.Entrapass.Web.UI.Operation.Maps
{
    /// <summary>
    /// One map of the map list: shown while it matches the search, selected when clicked.
    /// </summary>
    public class MapListItemViewModel : ViewModelBase
    {
        public MapListItemViewModel(MapFieldModel map)
        {
            this.Map = map;
            this.Visibility = ENVisibility.Visible;
        }

        /// <summary>
        /// Raised when the item becomes selected.
        /// </summary>
        public event EventHandler Selected;

        public MapFieldModel Map { get; }

        public ENVisibility Visibility
        {
            get => this.GetProperty<ENVisibility>();
            set => this.SetProperty(value);
        }

        public bool IsSelected
        {
            get => this.GetProperty<bool>();
            set
            {
                var wasSelected = this.IsSelected;
                this.SetProperty(value);
                if (value && !wasSelected)
                {
                    this.Selected?.Invoke(this, EventArgs.Empty);
                }
            }
        }
    }
}
