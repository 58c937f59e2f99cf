/*
 * Keeps one operator as the current identity: SetContext overwrites the stored operator and
 * GetContext returns the last one stored, or null if nothing was set yet. The cancellation token
 * is not consulted.
 */
using System.Threading.Tasks;

namespace Renvenor.Entrapass.Business.Contexts
{
    public class OperatorIdentityContext : IIdentityContext<Entities.Operator>
    {
        #region Fields

        private Entities.Operator _currentIdentity;

        #endregion

        #region IIdentityContext Implementation

        public async Task SetContext(System.Threading.CancellationToken ct, Entities.Operator identity)
        {
            _currentIdentity = identity;
        }

        public async Task<Entities.Operator> GetContext(System.Threading.CancellationToken ct)
        {
            return _currentIdentity;
        }

        #endregion
    }
}
