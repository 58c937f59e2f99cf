/*
 * Resolves a component from the Unity container, by type or by registration name. A shared start
 * routine then records everything that needs disposal in the caller's CompositeDisposable.
 */
using System;
using System.Reactive.Disposables;
using System.Threading.Tasks;
using Unity;

namespace ApplicationFramework.Extensions
{
    public static class UnityContainerExtensions
    {
        public static Task Initialize<T>(this IUnityContainer container, CompositeDisposable subscriptions)
        {
            return InnerInitialize(container.Resolve<T>(), subscriptions);
        }

        public static Task Initialize<T>(this IUnityContainer container, string name, CompositeDisposable subscriptions)
        {
            return InnerInitialize(container.Resolve<T>(name), subscriptions);
        }

        /// <summary>
        /// Starts the component the way it supports (subscription, asynchronous, then plain) and
        /// puts the subscription and the component into the bag, so disposing the bag stops both.
        /// </summary>
        private static async Task InnerInitialize(object component, CompositeDisposable subscriptions)
        {
            // A hard cast, so a resolved component that is not IInitializable throws
            // InvalidCastException.
            var initializable = (IInitializable)component;
            try
            {
                subscriptions.Add(initializable.InitializeSubscription());
            }
            catch (NotSupportedException)
            {
                // The cancellation is added to the bag before the await, so disposing the bag
                // cancels an initialization that is still running.
                var cancellation = new CancellationDisposable();
                subscriptions.Add(cancellation);
                try
                {
                    await initializable.InitializeAsync(cancellation.Token);
                }
                catch (NotSupportedException)
                {
                    // Runs only when both richer forms throw NotSupportedException; any other
                    // exception propagates through the returned task.
                    initializable.Initialize();
                }
            }

            var disposable = component as IDisposable;
            if (disposable != null)
                subscriptions.Add(disposable);
        }
    }
}
