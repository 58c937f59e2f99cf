using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.ViewModels.GlobalSearch
{
    /// <summary>
    /// Extention methods for observable sequences
    /// </summary>
    public static class ObservableExtensions
    {
        /// <summary>
        /// Combine 2 latest observables into one sequence
        /// </summary>
        public static IObservable<Tuple<T1, T2>> CombineLatest<T1, T2>(this IObservable<T1> obs1, IObservable<T2> obs2)
        {
            // Pairs the latest values of both sequences; no tuple is produced until each sequence
            // has emitted at least once.
            return obs1.CombineLatest(obs2, (t1, t2) => new Tuple<T1, T2>(t1, t2));
        }

        /// <summary>
        /// Combine 3 latest observables together
        /// </summary>
        public static IObservable<Tuple<T1, T2, T3>> CombineLatest<T1, T2, T3>(this IObservable<T1> obs1, IObservable<T2> obs2, IObservable<T3> obs3)
        {
            // Same as the two-source form: no tuple until all three sequences have emitted at
            // least once.
            return obs1.CombineLatest(obs2, obs3, (t1, t2, t3) => new Tuple<T1, T2, T3>(t1, t2, t3));
        }
    }
}
