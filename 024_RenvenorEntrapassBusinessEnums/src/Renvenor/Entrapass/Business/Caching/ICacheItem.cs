/*
 * A read-only contract that exposes a cache entry's owner, its Guid identity, and its validity and
 * expiry flags.
 */
using System;

namespace Renvenor.Entrapass.Business.Caching
{
    public interface ICacheItem
    {
        string OwnerId { get; }
        bool IsValid { get; }
        bool IsExpired { get; }
        Guid Id { get; }
    }
}
