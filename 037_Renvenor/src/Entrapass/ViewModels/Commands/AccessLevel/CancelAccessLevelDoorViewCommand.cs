/*
 * Wraps a caller-supplied predicate and action as a WPF ICommand, so a view can bind a cancel
 * action without a dedicated command class. CanExecuteChanged is forwarded to the Telerik
 * CommandManager's RequerySuggested event, so bound controls re-query CanExecute whenever that
 * manager raises it.
 */
using System;
using System.Windows.Input;
using Telerik.Windows.Controls;

namespace Renvenor.Entrapass.ViewModels.Commands.AccessLevel
{
    public class CancelAccessLevelDoorViewCommand : ICommand
    {
        Predicate<object> _canExecute;
        Action<object> _execute;

        public CancelAccessLevelDoorViewCommand(Predicate<object> canExecute, Action<object> execute)
        {
            _canExecute = canExecute;
            _execute = execute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { Telerik.Windows.Controls.CommandManager.RequerySuggested += value; }
            remove { Telerik.Windows.Controls.CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            // Neither delegate is checked for null, so a null passed to the constructor only fails
            // when it is first called.
            return _canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }
    }
}
