/*
 * Tests the asynchronous commands that a ViewModelBase hands out through CommandProvider.GetAsync.
 * Each test builds a small view model whose SaveCommand wraps an observable action, subscribes to
 * the command's IsBusy stream, executes the command and then blocks on a ManualResetEventSlim for
 * up to ten seconds, because the action and its callback finish off the test thread. A successful
 * run must deliver its result to the callback and report busy as false, true, false. A failing
 * action must still bring the command back to idle.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Threading;
using System.Windows.Input;
using Indeed;
using Indeed.Commands;
using Indeed.ViewModels;
using Xunit;

namespace Renvenor.Tests.Indeed
{
    public class AsyncCommandTests
    {
        /// <summary>
        /// SavedId is written before Saved is set, so a test that has waited on Saved reads the
        /// value the callback stored.
        /// </summary>
        private class CardViewModel : ViewModelBase
        {
            public readonly ManualResetEventSlim Saved = new ManualResetEventSlim();
            public int SavedId;

            public ICommand SaveCommand
            {
                get
                {
                    // The builder runs the Execute observable and passes its value to Callback, so
                    // AsyncData.Return(42) should reach the callback as 42.
                    return CommandProvider.GetAsync<int>("SaveCommand", builder => builder
                        .Execute(() => AsyncData.Return(42))
                        .Callback(id =>
                        {
                            SavedId = id;
                            Saved.Set();
                        }));
                }
            }
        }

        private class RefusedCardViewModel : ViewModelBase
        {
            public ICommand SaveCommand
            {
                get
                {
                    // The action fails with an InvalidOperationException wrapped by AsAsyncData,
                    // and no callback is registered, so the only visible outcome is the IsBusy
                    // stream.
                    return CommandProvider.GetAsync<int>("SaveCommand", builder => builder
                        .Execute(() => Observable.Throw<int>(new InvalidOperationException("Card number already used")).AsAsyncData()));
                }
            }
        }

        [Fact]
        public void AsyncCommandIsNoLongerBusyAfterItsActionFails()
        {
            var command = new RefusedCardViewModel().SaveCommand;
            var idle = new ManualResetEventSlim();
            ((IAsyncCommand)command).IsBusy.Skip(1).Where(b => !b).Subscribe(_ => idle.Set());

            command.Execute(null);

            Assert.True(idle.Wait(TimeSpan.FromSeconds(10)));
        }

        [Fact]
        public void AsyncCommandRunsAndReportsItsResult()
        {
            var viewModel = new CardViewModel();
            var command = viewModel.SaveCommand;
            var busy = new List<bool>();
            ((IAsyncCommand)command).IsBusy.Subscribe(b => { lock (busy) busy.Add(b); });

            // Reading the property again must return the same instance, so the command is cached
            // under its "SaveCommand" key and not rebuilt on every get.
            Assert.Same(command, viewModel.SaveCommand);
            Assert.True(command.CanExecute(null));
            command.Execute(null);

            Assert.True(viewModel.Saved.Wait(TimeSpan.FromSeconds(10)));
            Assert.Equal(42, viewModel.SavedId);
            // The initial idle value on subscription, busy while the action runs, then idle once
            // the result is delivered.
            lock (busy) Assert.Equal(new[] { false, true, false }, busy);
        }
    }
}
