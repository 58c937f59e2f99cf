/*
 * Fluent builder for an async ICommand. Execute or FromAsync creates the command, CanExecute and
 * Callback then change that command, and ToCommand returns it. Calls must follow that order,
 * because CanExecute and Callback work on whatever command exists at the time.
 */
using System;
using System.Reactive.Linq;
using System.Windows.Input;
using Indeed.DataStorage;
using Indeed.ViewModels;

namespace Indeed.Commands
{
    internal sealed class AsyncCommandBuilder<TResult> : IAsyncCommandBuilder<TResult>
    {
        internal AsyncCommandBuilder()
        {
        }

        /// <summary>
        /// This is null until Execute or FromAsync runs, so calling CanExecute or Callback first
        /// dereferences null.
        /// </summary>
        IAsyncCommand<TResult> command = null;

        IAsyncCommandBuilder<TResult> IAsyncCommandBuilder<TResult>.Execute(Func<IAsyncData<TResult>> action)
        {
            // A later Execute or FromAsync replaces the command, which drops any CanExecute or
            // Callback applied to the earlier one.
            command = new AsyncCommand<TResult>(action);
            return this;
        }

        IAsyncCommandBuilder<TResult> IAsyncCommandBuilder<TResult>.Execute<T>(Func<T, IAsyncData<TResult>> action)
        {
            command = new AsyncCommand<T, TResult>(action);
            return this;
        }

        /// <summary>
        /// Assumes the current command derives from Command, since it is cast to Command before
        /// Initialize.
        /// </summary>
        IAsyncCommandBuilder<TResult> IAsyncCommandBuilder<TResult>.CanExecute(System.IObservable<bool> canExecute)
        {
            ((Command)command).Initialize(canExecute);

            return this;
        }

        IAsyncCommandBuilder<TResult> IAsyncCommandBuilder<TResult>.FromAsync(Indeed.ViewModels.IAsyncDataViewModel<TResult> viewModel)
        {
            command = new AsyncViewModelCommand<TResult>(viewModel);

            return this;
        }

        IAsyncCommandBuilder<TResult> IAsyncCommandBuilder<TResult>.Callback(Action<TResult> callback)
        {
            command.CallbackPredicate = callback;
            return this;
        }

        ICommand IAsyncCommandBuilder<TResult>.ToCommand()
        {
            // Returns null when neither Execute nor FromAsync was called.
            return command;
        }
    }
}
