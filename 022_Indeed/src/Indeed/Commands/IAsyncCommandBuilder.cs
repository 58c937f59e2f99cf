/*
 * Declares async command contracts. IAsyncCommand exposes a busy-state stream, and the typed
 * variant adds a result callback. IAsyncCommandBuilder<TResult> is a fluent builder whose methods
 * return the builder, so configuration calls chain before ToCommand produces the ICommand.
 */
using System;
using System.Windows.Input;
using Indeed.ViewModels;

namespace Indeed.Commands
{
   public interface IAsyncCommand : ICommand
   {
      IObservable<bool> IsBusy { get; }
   }

   public interface IAsyncCommand<TResult> : IAsyncCommand
   {
      Action<TResult> CallbackPredicate { get; set; }
   }

   public interface IAsyncCommandBuilder<TResult>
   {
      IAsyncCommandBuilder<TResult> Execute(Func<IAsyncData<TResult>> action);
      IAsyncCommandBuilder<TResult> Execute<T>(Func<T, IAsyncData<TResult>> action);
      IAsyncCommandBuilder<TResult> Callback(Action<TResult> callback);
      IAsyncCommandBuilder<TResult> FromAsync(IAsyncDataViewModel<TResult> viewModel);
      IAsyncCommandBuilder<TResult> CanExecute(IObservable<bool> canExecute);

      ICommand ToCommand();
   }
}
