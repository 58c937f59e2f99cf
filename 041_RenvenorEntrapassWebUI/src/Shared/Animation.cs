/*
 * Pairs a widget with a cancellation token for its animation. Cancelling signals the current
 * token, then swaps in a fresh source for later runs.
 */
using System.Collections.Concurrent;
using System.Threading;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Shared
{
    public class Animation
    {
        CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

        public Animation(NWidget widget)
        {
            this.Widget = widget;
        }

        public NWidget Widget { get; }

        public CancellationToken CancellationToken => this.cancellationTokenSource.Token;

        public void Cancel()
        {
            // Tokens taken before Cancel stay cancelled, so callers must read CancellationToken
            // again afterward.
            this.cancellationTokenSource.Cancel();
            this.cancellationTokenSource = new CancellationTokenSource();
        }
    }
}
