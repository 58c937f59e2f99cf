namespace Renvenor.Entrapass.Web.UI.PlatformDependent
{
    using System;
    using System.Threading.Tasks;

    /// <summary>
    /// Runs work on the UI thread; each platform host supplies the dispatch.
    /// </summary>
    public abstract class DispatcherBase
    {
        /// <summary>
        /// Runs the action on the UI thread and returns once it has run.
        /// </summary>
        public abstract void Invoke(Action action);

        /// <summary>
        /// Queues the action for the UI thread; the task ends once it has run.
        /// </summary>
        public abstract Task InvokeAsync(Action action);
    }
}
