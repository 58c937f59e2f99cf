/*
 * Lets callers pick a menu item with a selector function and mark it active, either on the
 * application's current menu or on a given menu.
 */
namespace Renvenor.Entrapass.Web.UI.Main
{
    using Nevron.Nov.UI;
    using System;

    public class MainMenuViewModel : ViewModelBase
    {
        private EventHandler<MenuItem> click;
        public void MenuItemClicked(Func<Menu, MenuItem> e)
        {
            // The selector and SetActive both use the current context menu.
            ApplicationContext
                .Current
                .Menu
                .SetActive(e(ApplicationContext.Current.Menu), true);
        }

        public void MenuItemClicked2(Menu menu, Func<Menu, MenuItem> e)
        {
            menu.SetActive(e(menu), true);
        }
    }
}
