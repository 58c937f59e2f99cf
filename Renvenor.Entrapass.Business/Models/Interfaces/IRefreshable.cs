using Renvenor.Entrapass.Business.Models;

namespace Renvenor.Entrapass.Business.Models.Interfaces
{
    /// <summary>
    /// A component shown on a screen whose state the components states manager refreshes: its id
    /// and the state last read for it.
    /// </summary>
    public interface IRefreshable
    {
        string ID { get; }

        void Refresh(ComponentStateInfo componentStateInfo);
    }
}
