using System;
using System.Windows.Forms;
using System.Windows.Input;

namespace Renvenor.Entrapass.Ldap.SystemTray.Extensions
{
    /// <summary>
    /// Lets a Windows Forms menu item be bound to a WPF-style ICommand.
    /// </summary>
    public static class MenuItemExtensions
    {
        public static void SetCommand(this MenuItem item, ICommand command)
        {
            item.Click += (sender, args) => ExecuteCommand(()=>command);
            // Enabled state only changes when CanExecuteChanged fires; it is not checked when the
            // command is attached.
            command.CanExecuteChanged += (sender, args) => UpdateMenuItemEnability(item, sender as ICommand);
        }
 
        private static void UpdateMenuItemEnability(MenuItem item, ICommand command)
        {
            if (command != null)
            {
                // Commands are always queried and run with a null parameter.
                item.Enabled = command.CanExecute(null);
            }
        }
 
        private static void ExecuteCommand(Func<ICommand> commandProvider)
        {
            var command = commandProvider();
            if (command != null)
            {
                command.Execute(null);
            }
        }
    }
}
