using System;
using System.Runtime.CompilerServices;

namespace Indeed.Commands
{
   /// <summary>
   /// Commands are cached by name; a name's first builder or action decides the command for good.
   /// </summary>
   public interface ICommandProvider
   {
      System.Windows.Input.ICommand Get(string commandName, Action action);
      System.Windows.Input.ICommand Get<T>(string commandName, Action<T> action);
      System.Windows.Input.ICommand Get(string commandName, Func<ICommandBuilder,ICommandBuilder> builder);
      System.Windows.Input.ICommand GetAsync<TResult>(string commandName, Func<IAsyncCommandBuilder<TResult>,IAsyncCommandBuilder<TResult>> builder);
      /// <summary>
      /// An asynchronous command of any result, named after the calling member (the command's property).
      /// </summary>
      System.Windows.Input.ICommand GetAsync(Func<IAsyncCommandBuilder<object>,IAsyncCommandBuilder<object>> builder, [CallerMemberName] string commandName = null);
   }
}
