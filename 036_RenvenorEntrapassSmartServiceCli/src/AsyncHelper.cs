/*
 * Runs asynchronous delegates to completion from synchronous code. Each call starts the delegate
 * on the default scheduler with no cancellation, unwraps the inner task, and blocks the caller
 * until it finishes.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client
{
    public class AsyncHelper
    {
        /// <summary>
        /// TaskScheduler.Default puts the delegate on the thread pool, so its awaits do not resume
        /// on the blocked caller's own context or scheduler.
        /// </summary>
        private static readonly TaskFactory MyTaskFactory = new TaskFactory(CancellationToken.None
                                                                          , TaskCreationOptions.None
                                                                          , TaskContinuationOptions.None
                                                                          , TaskScheduler.Default);

        public static TResult RunSync<TResult>(Func<Task<TResult>> func)
        {
            // GetAwaiter().GetResult() rethrows the delegate's first exception as is, not wrapped
            // in an AggregateException.
            return MyTaskFactory.StartNew(func).Unwrap().GetAwaiter().GetResult();
        }


        public static void RunSync(Func<Task> func)
        {
            MyTaskFactory.StartNew(func).Unwrap().GetAwaiter().GetResult();
        }
    }
}
