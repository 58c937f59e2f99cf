/*
 * Extends WindowCustomization with optional first and second menu item IDs, split direction and
 * factor, and docked, selected and menu-opened flags. Only Docked is stored through ModelBase's
 * property accessors.
 */
namespace Renvenor.Entrapass.Web.Business.Models
{
	public class TabCustomization : WindowCustomization
	{
		public int? FirstMenuItemId { get; set; }

		public int? SecondMenuItemId { get; set; }

		public bool Docked { get => GetProperty<bool>(); set => SetProperty(value); }

		public bool IsSplit { get; set; }

		public string SplitDirection { get; set; }

		public double SplitFactor { get; set; }

		public bool SelectedItem { get; set; }

		public bool MenuOpened { get; set; }
	}
}
