/*
 * Keeps the WPF window hidden and presents MainViewModel through a Windows Forms NotifyIcon. The
 * view model's menu items become the icon's context menu. Each status change is run through
 * converters looked up by resource key: one for the icon, one for the hover text, and one for an
 * optional balloon tip. Updates are marshalled to the window's dispatcher, and the icon is
 * disposed when the window closes.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Forms;
using Renvenor.Entrapass.Ldap.Interop;
using Renvenor.Entrapass.Ldap.SystemTray.Controls;
using Renvenor.Entrapass.Ldap.SystemTray.Extensions;
using Renvenor.Entrapass.Ldap.SystemTray.ViewModels;

namespace Renvenor.Entrapass.Ldap.SystemTray
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Owned by the window for its whole lifetime and disposed in the Closed handler.
        /// </summary>
        private readonly NotifyIcon _notifyIcon = new NotifyIcon();

        public MainWindow()
        {
            InitializeComponent();
            this.InitUnityDataContext<MainViewModel>();

            // The window stays out of sight: the tray icon shows the view model, with its menu items
            // as the context menu, and the icon, title and balloon tip of each notification.
            var viewModel = (MainViewModel)DataContext;
            _notifyIcon.ContextMenu = new ContextMenu(viewModel.MenuItems.Select(ToMenuItem).ToArray());
            // This fires for any property change, MenuItems included, and re-shows the current
            // notification each time. BeginInvoke queues the update on the UI thread whatever
            // thread raised the event.
            viewModel.PropertyChanged += (sender, args) => Dispatcher.BeginInvoke(new Action(() => ShowNotification(viewModel.CurrentNotification)));
            // The handler above only reacts to later changes, so the status held at construction
            // is shown here.
            ShowNotification(viewModel.CurrentNotification);
            _notifyIcon.Visible = true;
            // Disposing the NotifyIcon removes it from the tray when the window closes.
            Closed += (sender, args) => _notifyIcon.Dispose();
        }

        private static MenuItem ToMenuItem(ContextMenuItem item)
        {
            // The menu text is the item's Name, and SetCommand wires the item's command to the
            // menu entry.
            var menuItem = new MenuItem(item.Name);
            menuItem.SetCommand(item.Command);
            return menuItem;
        }

        /// <summary>
        /// A null notification passes a null state or value to each converter, so the converters
        /// decide what to show for it.
        /// </summary>
        private void ShowNotification(NotificationStatus notification)
        {
            _notifyIcon.Icon = (Icon)ConvertWith("IconConverter", notification?.State);
            _notifyIcon.Text = (string)ConvertWith("TitleConverter", notification?.State);
            var toolTip = (NotificationToolTip)ConvertWith("ToolTipConverter", notification);
            // A balloon is shown only when the tooltip converter returns an object. It supplies
            // the duration, title, text and icon type.
            if (toolTip != null)
                _notifyIcon.ShowBalloonTip(toolTip.Duration, toolTip.Title, toolTip.Content, toolTip.Type);
        }

        private object ConvertWith(string converterKey, object value)
        {
            // FindResource throws if the key is not in scope. Every converter is called with
            // target type object, a null parameter and the current culture.
            return ((IValueConverter)FindResource(converterKey)).Convert(value, typeof(object), null, CultureInfo.CurrentCulture);
        }
    }
}
