/*
 * Fluent contract for building a synchronous ICommand. Each method returns the builder, so an
 * action, a can-execute condition (an observable or a parameter predicate) and an async view model
 * can be chained before ToCommand.
 */
using System;
using System.Windows.Input;
using Indeed.ViewModels;

namespace Indeed.Commands
{
   public interface ICommandBuilder
   {
      ICommandBuilder Execute(Action action);
      ICommandBuilder Execute<T>(Action<T> action);
      ICommandBuilder CanExecute(IObservable<bool> canExecute);
      ICommandBuilder CanExecute<TParam>(Func<TParam,bool> canExecute);
      ICommandBuilder FromAsync<T>(IAsyncDataViewModel<T> viewModel);

      ICommand ToCommand();
   }
}
