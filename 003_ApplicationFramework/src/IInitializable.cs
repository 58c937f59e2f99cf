using System;
using System.Threading;
using System.Threading.Tasks;

namespace ApplicationFramework
{
    /// <summary>
    /// A component started once by its host; each implementation supports one of the three ways
    /// and throws NotSupportedException from the others.
    /// </summary>
    public interface IInitializable
    {
        void Initialize();

        Task InitializeAsync(CancellationToken ct);

        IDisposable InitializeSubscription();

        bool IsInitialized { get; }
    }
}
