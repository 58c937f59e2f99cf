using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reactive.Linq;

namespace Indeed.ViewModels
{
    /// <summary>
    /// Convenience methods for the ViewModelBase, but not part of the core API.
    /// </summary>
    public static class ViewModelExtensions
    {
        /// <summary>
        /// Sets the CanExecute property of the Commands based on the value of a property. This is safe to call multiple
        /// times with different commands.
        /// </summary>
        /// <typeparam name="T">The type of the property</typeparam>
        /// <param name="expression">Expression of the property to watch</param>
        /// <param name="predicate">Function that determines 'CanExecute' condition</param>
        /// <param name="viewModel">The viewModel</param>
        public static IObservable<bool> CanExecute<T>(this ViewModelBase viewModel, Expression<Func<T>> expression, Func<T, bool> predicate)
        {
            // Starts with the current value so the command state is correct before any property
            // change is seen; the expression is compiled on every call.
            return System.Reactive.Linq.Observable.Return<T>(expression.Compile()())
                .Merge(viewModel.ObserveProperty(expression))
                .CanExecute(predicate, viewModel.HardDisposable);
        }
    }
}
