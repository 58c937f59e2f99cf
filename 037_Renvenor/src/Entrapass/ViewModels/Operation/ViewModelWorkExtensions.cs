using System;
using System.Reactive.Linq;

namespace Renvenor.Entrapass.ViewModels.Operation
{
    internal static class ViewModelWorkExtensions
    {
        /// <summary>
        /// Runs the work once, the view model busy meanwhile (no longer busy before its end reaches a
        /// subscriber, which may start other work); the answer is kept for every subscriber (the page
        /// need not subscribe).
        /// </summary>
        internal static IObservable<T> Run<T>(this ViewModelBase model, IObservable<T> work)
        {
            model.IsBusy = true;
            var running = work.Do(_ => { }, _ => model.IsBusy = false, () => model.IsBusy = false).Replay();
            running.Connect();
            return running;
        }
    }
}
