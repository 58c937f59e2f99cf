/*
 * Abstract base that gives derived services read access to the operator currently held in the
 * shared identity context, including that operator's session key.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.Services
{
    public abstract class BusinessServiceBase
    {
        private readonly IIdentityContext<Operator>
            _identityContext;

        public BusinessServiceBase(IIdentityContext<Operator>
            identityContext)
        {
            _identityContext = identityContext;
        }

        protected async Task<Operator> GetIdentity(CancellationToken ct)
        {
            return await _identityContext.GetContext(ct);
        }

        protected async Task<Guid> GetIdentitySessionKey(CancellationToken ct)
        {
            var op = await _identityContext.GetContext(ct);
            // When the context holds no operator, the null-conditional chain short-circuits and
            // this returns default(Guid) instead of throwing.
            return op?.AccountSettings.SessionKey ?? default(Guid);
        }
    }
}
