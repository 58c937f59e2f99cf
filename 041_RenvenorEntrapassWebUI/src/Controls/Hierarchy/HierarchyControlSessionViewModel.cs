/*
 * Holds whether the hierarchy shows devices. DisplayEmptyWarning is always the inverse of
 * DisplayDevices, and setting DisplayDevices also raises a change notice for DisplayEmptyWarning
 * so that bound views refresh both.
 */
namespace Renvenor.Entrapass.Web.UI.Controls.Hierarchy
{
	public class HierarchyControlSessionViewModel : ViewModelBase
	{
		public HierarchyControlSessionViewModel()
		{
			DisplayDevices = true;
		}

		public bool DisplayEmptyWarning
		{
			get
			{
				GetProperty<bool>();
				return !DisplayDevices;
			}
			private set
			{
				SetProperty(value);
			}
		}

		public bool DisplayDevices
		{
			get
			{
				return GetProperty<bool>();
			}
			set
			{
				SetProperty(value);
				OnPropertyChanged(nameof(DisplayEmptyWarning));
			}
		}
	}
}
