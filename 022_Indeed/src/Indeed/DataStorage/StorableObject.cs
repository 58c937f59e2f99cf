/*
 * Base for objects whose property values live in an IDataStorage. The storage is resolved once by
 * kind, and each value is keyed by the property name taken from a lambda.
 */
using System;
using System.Linq.Expressions;

namespace Indeed.DataStorage
{
    public abstract class StorableObject
    {
        protected readonly IDataStorage storage;

        public StorableObject(DataStorageType type)
        {
            // For kinds below Local, Resolve returns null, so storage is null.
            storage = DataStorageRepository.Instance.Resolve(type);
        }

        protected T GetValue<T>(System.Linq.Expressions.Expression<Func<T>> expression, Func<T> factory = null)
        {
            // When the key is absent, the factory or Funcs<T>.Default supplies the value, and
            // nothing is written back.
            return storage.Contains(expression.GetPropertyName())
                ? storage.Restore<T>(expression.GetPropertyName())
                : (factory ?? Funcs<T>.Default)();
        }

        protected void SetValue<T>(System.Linq.Expressions.Expression<Func<T>> expression, T value)
        {
            storage.Backup(expression.GetPropertyName(), value);
        }
    }
}
