/*
 * Holds the primary and secondary names edited by the naming dialog, kept in the base class
 * property store under their property names.
 */
namespace Renvenor.Entrapass.Web.UI.Controls.NamingControl
{
	public class NamingViewModel : ViewModelBase
	{
		public string PrimaryName
		{
			get
			{
				return GetProperty<string>("PrimaryName");
			}
			set
			{
				SetProperty(value, "PrimaryName");
			}
		}
		public string SecondaryName
		{
			get
			{
				return GetProperty<string>("SecondaryName");
			}
			set
			{
				SetProperty(value, "SecondaryName");
			}
		}
	}
}
