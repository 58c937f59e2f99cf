/*
 * Runs delegates on the thread that owns the wrapped control, which is how background code reaches
 * the window's UI thread. Invoke waits for the action to finish, and InvokeAsync queues it and
 * hands back a task for it.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Renvenor.Entrapass.Web.UI.PlatformDependent;

namespace Renvenor.Entrapass.Web.UI.Host.PlatformDependent
{
    /// <summary>
    /// Runs work on the thread of the main window.
    /// </summary>
    public class FormsDispatcher : DispatcherBase
    {
        /// <summary>
        /// The control whose owning thread runs every action, which is the main window according to
        /// the class summary.
        /// </summary>
        private readonly Control control;

        public FormsDispatcher(Control control)
        {
            this.control = control;
        }

        public override void Invoke(Action action)
        {
            // On the owning thread the action runs inline. From any other thread, Control.Invoke
            // blocks until the UI thread has run it. Either way an exception from the action
            // reaches the caller.
            if (control.InvokeRequired)
            {
                control.Invoke(action);
            }
            else
            {
                action();
            }
        }

        public override Task InvokeAsync(Action action)
        {
            var completion = new TaskCompletionSource<object>();
            // BeginInvoke always queues the action, even when called from the UI thread, so it
            // runs after the current message.
            control.BeginInvoke(new Action(() =>
            {
                // The try routes failures into the task, so awaiting callers see the action's
                // exception rather than having it escape on the UI thread.
                try
                {
                    action();
                    completion.SetResult(null);
                }
                catch (Exception exception)
                {
                    completion.SetException(exception);
                }
            }));
            return completion.Task;
        }
    }
}
