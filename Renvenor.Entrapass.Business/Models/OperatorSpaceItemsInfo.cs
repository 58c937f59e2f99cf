using System.Collections.Generic;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// The components of one kind that the operator monitors or pins in its workspace for the
    /// session.
    /// </summary>
    public class OperatorSpaceItemsInfo<T>
    {
        public List<T> MonitoredItems { get; } = new List<T>();

        public List<T> PinnedItems { get; } = new List<T>();
    }
}
