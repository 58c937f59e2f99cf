/*
 * Converts between DTO and entity types through mappers registered per type pair. The key is the
 * closed generic mapper interface type, and lookups cast the stored object back to that same
 * interface, so key and value always agree. RegisterMap must run for a pair before any conversion
 * of that pair.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ApplicationFramework.EntityMapping
{
    public interface IEntityMapper<TDto, TEntity>
    {
        TEntity Convert(TDto obj);

        TDto ConvertBack(TEntity obj);
    }

    public interface IEntityMapperService
    {
        TEntity Convert<TDto, TEntity>(TDto obj);

        TEntity[] ConvertArray<TDto, TEntity>(TDto[] objs);

        TDto ConvertBack<TDto, TEntity>(TEntity obj);

        TDto[] ConvertBackArray<TDto, TEntity>(TEntity[] objs);
    }

    /// <summary>
    /// Holds one mapper per DTO and entity pair; a pair with no registered mapper throws.
    /// </summary>
    public class EntityMapperService : IEntityMapperService
    {
        private readonly Dictionary<Type, object> _maps = new Dictionary<Type, object>();

        public void RegisterMap<TDto, TEntity>(IEntityMapper<TDto, TEntity> mapper)
        {
            // The indexer replaces any earlier mapper for the same pair instead of throwing on a
            // duplicate.
            _maps[typeof(IEntityMapper<TDto, TEntity>)] = mapper;
        }

        private IEntityMapper<TDto, TEntity> GetMap<TDto, TEntity>()
        {
            object mapper;
            if (!_maps.TryGetValue(typeof(IEntityMapper<TDto, TEntity>), out mapper))
                throw new InvalidOperationException(string.Format("No map is registered from {0} to {1}.", typeof(TDto).Name, typeof(TEntity).Name));
            return (IEntityMapper<TDto, TEntity>)mapper;
        }

        public TEntity Convert<TDto, TEntity>(TDto obj)
        {
            return GetMap<TDto, TEntity>().Convert(obj);
        }

        public TEntity[] ConvertArray<TDto, TEntity>(TDto[] objs)
        {
            // The map is fetched before the null check, so an unregistered pair throws even when
            // the array is null.
            var map = GetMap<TDto, TEntity>();
            // A null array gives null and an empty one gives an empty array; elements pass through
            // Convert in order.
            return objs == null ? null : objs.Select(map.Convert).ToArray();
        }

        public TDto ConvertBack<TDto, TEntity>(TEntity obj)
        {
            return GetMap<TDto, TEntity>().ConvertBack(obj);
        }

        public TDto[] ConvertBackArray<TDto, TEntity>(TEntity[] objs)
        {
            var map = GetMap<TDto, TEntity>();
            return objs == null ? null : objs.Select(map.ConvertBack).ToArray();
        }
    }
}
