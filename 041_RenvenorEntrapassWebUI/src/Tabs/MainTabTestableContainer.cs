/*
 * Extends TestableContainer with a settable tab page container, passing the name and widget
 * straight to the base constructor.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Packaging;

namespace Renvenor.Entrapass.Web.UI.Tabs
{
	public class MainTabTestableContainer : TestableContainer
	{
		public MainTabTestableContainer(string name, IWidget current) : base(name, current)
		{
		}

		/// <summary>
		/// The constructor never sets this, so it stays null until a caller assigns it.
		/// </summary>
		public TabPageTestableContainer SelectedDockedTab { get; set; }
	}
}
