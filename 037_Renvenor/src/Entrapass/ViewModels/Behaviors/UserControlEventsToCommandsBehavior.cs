/*
 * Turns a named event of any element into an ICommand call. On attach, Rx FromEventPattern
 * subscribes to the event named by EventName. Each time the event is raised, its EventArgs are
 * passed to Command if the command can execute. Detaching disposes the subscription.
 */
using System;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Renvenor.Entrapass.ViewModels.Behaviors
{
    public class UserControlEventsToCommandsBehavior : Behavior<FrameworkElement>
    {
        public static readonly DependencyProperty EventNameProperty = DependencyProperty
            .Register("EventName", typeof(string), typeof(UserControlEventsToCommandsBehavior), new PropertyMetadata(null));

        public string EventName
        {
            get { return (string)GetValue(EventNameProperty); }
            set { SetValue(EventNameProperty, value); }
        }

        public static readonly DependencyProperty CommandProperty = DependencyProperty
            .Register("Command", typeof(ICommand), typeof(UserControlEventsToCommandsBehavior), new PropertyMetadata(null));

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        private IDisposable commandObservable;

        protected override void OnAttached()
        {
            base.OnAttached();

            // EventName is read only here, so it must be set before attaching; a later change has
            // no effect.
            commandObservable = Observable
                .FromEventPattern<EventArgs>(AssociatedObject, EventName)
                .Subscribe(result => TryToExecuteCommand(result.EventArgs));
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();

            commandObservable.Dispose();
        }

        private void TryToExecuteCommand(EventArgs args)
        {
            // Command is read each time the event is raised, so it may be bound or changed after
            // attach. A null Command means the event is ignored.
            if (Command != null && Command.CanExecute(args))
            {
                Command.Execute(args);
            }
        }
    }
}
