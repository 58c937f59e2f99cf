/*
 * Declares a view model that has only an empty parameterless constructor and holds no state.
 */
namespace Renvenor.Entrapass.Web.UI.Main.Watchlist.Controls.WatchlistMenuItemControl
{
	using Nevron.Nov.Presentation;

	class WatchlistEventIndicatorViewModel
	{

		public WatchlistEventIndicatorViewModel()
		{ }

	}
}
