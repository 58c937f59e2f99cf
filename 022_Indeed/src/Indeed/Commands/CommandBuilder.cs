/*
 * Builds an ICommand through a fluent chain of explicit interface methods. An Execute or FromAsync
 * call creates the command, CanExecute calls configure it, and ToCommand returns it.
 */
namespace Indeed.Commands
{
	using System;
	using System.Windows.Input;

	using Indeed.ViewModels;

	internal sealed class CommandBuilder : ICommandBuilder
	{
		/// <summary>
		/// Holds the command being built. Each Execute or FromAsync call replaces it, so either
		/// CanExecute form must come after one of those calls.
		/// </summary>
		private Command command = null;

		internal CommandBuilder()
		{
		}

		ICommandBuilder ICommandBuilder.Execute(Action action)
		{
			command = new Command(action);
			return this;
		}

		ICommandBuilder ICommandBuilder.Execute<T>(Action<T> action)
		{
			command = new Command<T>(action);
			return this;
		}

		ICommandBuilder ICommandBuilder.CanExecute(IObservable<Boolean> canExecute)
		{
			command.Initialize(canExecute);
			return this;
		}

		ICommandBuilder ICommandBuilder.CanExecute<T>(Func<T, Boolean> canExecute)
		{
			// The predicate form needs the command built by Execute<T> with the same T; any other
			// command makes it throw.
			if (!(command is Command<T>))
				throw new ArgumentException("You can only use this method with a generic CanExecute", "canExecute");

			(command as Command<T>).Initialize(canExecute);
			return this;
		}

		ICommandBuilder ICommandBuilder.FromAsync<T>(IAsyncDataViewModel<T> viewModel)
		{
			command = new AsyncViewModelCommand<T>(viewModel);
			return this;
		}

		ICommand ICommandBuilder.ToCommand()
		{
			return command;
		}
	}
}
