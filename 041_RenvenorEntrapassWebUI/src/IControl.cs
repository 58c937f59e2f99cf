/*
 * Extends content widgets with a view, a parent control and linkable external cancellation tokens.
 */
using System;
using System.Threading;

namespace Renvenor.Entrapass.Web.UI
{
    public interface IControl : IDisposable, IContentWidget
    {
        IView View { get; set; }
        IControl Parent { get; set; }

        void AddExternalCancellationToken(CancellationToken cancellationToken);
    }
}
