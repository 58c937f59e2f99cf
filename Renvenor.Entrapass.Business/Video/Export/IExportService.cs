using System;

namespace Renvenor.Entrapass.Business.Video.Export
{
    /// <summary>
    /// The export of recorded video to a file: the statuses of an export by its id, and its cancel.
    /// </summary>
    public interface IExportService<TRequest, TStatus>
    {
        IObservable<TStatus> ObserveExportStatus(int exportID);

        void CancelExport(int exportID);
    }
}
