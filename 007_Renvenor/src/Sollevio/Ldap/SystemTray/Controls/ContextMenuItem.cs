using System.Windows.Input;

namespace Renvenor.Entrapass.Ldap.SystemTray.Controls
{
    /// <summary>
    /// Pairs a menu caption with the command it runs; both stay settable after construction.
    /// </summary>
    public class ContextMenuItem
    {
        public string Name { get; set; }
        public ICommand Command { get; set; }

        public ContextMenuItem(string name, ICommand command)
        {
            Name = name;
            Command = command;
        }
    }
}
