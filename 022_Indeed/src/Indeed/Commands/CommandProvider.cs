/*
 * Caches ICommand instances by name, so each name yields one command object for the provider's
 * lifetime. Each Get and GetAsync overload checks the dictionary first and builds a command only
 * when the name is absent. It builds either directly from the action or by passing a fresh builder
 * to the caller's configuration function. Later calls with the same name return the stored
 * instance. The GetAsync overload without a type argument forwards to the generic one with object
 * results.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace Indeed.Commands
{
   internal sealed class CommandProvider : ICommandProvider
   {
      private IDictionary<string, ICommand> commands = new Dictionary<string, ICommand>();

      ICommand ICommandProvider.Get(string commandName, Action action)
      {
         // A later call with the same name but a different action still returns the first command,
         // and the new action is discarded.
         if (!commands.ContainsKey(commandName))
            commands[commandName] = new Command(action);
         return commands[commandName];
      }

      ICommand ICommandProvider.Get<T>(string commandName, Action<T> action)
      {
         if (!commands.ContainsKey(commandName))
            commands[commandName] = new Command<T>(action);
         return commands[commandName];
      }

      ICommand ICommandProvider.Get(string commandName, Func<ICommandBuilder,ICommandBuilder> commandBuilder)
      {
         if (!commands.ContainsKey(commandName))
         {
            var builder = new CommandBuilder();
            // The configuration function runs only on the first request for a name, and the
            // builder it returns produces the command.
            commands[commandName] = commandBuilder(builder).ToCommand();
         }
         return commands[commandName];
      }

      ICommand ICommandProvider.GetAsync<TResult>(string commandName, Func<IAsyncCommandBuilder<TResult>, IAsyncCommandBuilder<TResult>> commandBuilder)
      {
         if (!commands.ContainsKey(commandName))
         {
            var builder = new AsyncCommandBuilder<TResult>();
            commands[commandName] = commandBuilder(builder).ToCommand();
         }
         return commands[commandName];
      }

      ICommand ICommandProvider.GetAsync(Func<IAsyncCommandBuilder<object>, IAsyncCommandBuilder<object>> commandBuilder, string commandName)
      {
         // The cast is needed because the members are explicit interface implementations and
         // cannot be called through this directly.
         return ((ICommandProvider)this).GetAsync<object>(commandName, commandBuilder);
      }
   }
}
