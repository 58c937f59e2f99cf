/*
 * A disposable camera content widget with a view model, a busy flag, and an UpdateContent refresh.
 */
namespace Renvenor.Entrapass.Web.UI.Operation.Video.VideoContent
{
    using System;
    using Nevron.Nov.UI;

    public interface ICameraControl : IContentWidget, IDisposable
    {
        VideoCameraViewModel ViewModel { get; set; }

        bool IsBusy { get; set; }

        void UpdateContent();
    }
}
