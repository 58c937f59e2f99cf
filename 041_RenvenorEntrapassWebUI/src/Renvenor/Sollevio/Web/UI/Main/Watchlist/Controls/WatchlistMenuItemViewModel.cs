/*
 * Setting EventCount also sets Visible, to true for a positive count and to false for zero or
 * below, and then copies the value into the operator's EnrollmentCount on the smart service.
 */
namespace Renvenor.Entrapass.Web.UI.Main.Watchlist.Controls
{
	public class WatchlistMenuItemViewModel : ViewModelBase
	{
		#region properties
		
		public bool Visible
		{
			get => GetProperty<bool>();
			set => SetProperty(value);
		}

		public int EventCount
		{
			get => GetProperty<int>();
			set
			{
				SetProperty(value);
				if (value > 0)
				{

                    Visible = true;					
				}
                else
				{
					Visible = false;
				}
				ApplicationContext.SmartService.Operator.EnrollmentCount = value;
            }
		}

		#endregion

		#region constructors

		public WatchlistMenuItemViewModel()
		{
		}

        #endregion

    }
}
