/*
 * Defines content widgets with a lifecycle state, a cancellation token, a busy flag, and calls for
 * Created, Pause, Resume (given a window result and optional data), Cancel and Dispose.
 */
using Nevron.Nov.UI;
using System;
using System.Threading;

namespace Renvenor.Entrapass.Web.UI
{
    public enum ContentWidgetState
    {
        Initialize,
        Created,
        Pause,
        Resume,
        Dispose
    }

    public interface IContentWidget : IWidget, IDisposable
    {
        ContentWidgetState State { get; }
        CancellationToken CancellationToken { get; }
        bool IsBusy { get; set; }

        void Created();
        void Pause();
        void Resume(ENWindowResult windowResult, object data = null);
        void Cancel(bool recreateToken = false);
    }
}
