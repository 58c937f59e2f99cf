using System;
using System.ComponentModel;
using Indeed.Services;

namespace Indeed.DataStorage
{
    public sealed class DataStorageRepository
    {
        static readonly DataStorageRepository instance = new DataStorageRepository();
        public static DataStorageRepository Instance { get { return instance; } }

        DataStorageRepository()
        {
        }

        public void Register(DataStorageType type, Func<IDataStorage> factory)
        {
            ServiceProvider.Instance.RegisterNamed<IDataStorage>(type.ToString(), c => factory());
        }

        /// <summary>
        /// WPF's designer check, apart so that Resolve runs where WPF's PresentationFramework cannot
        /// load (Mono): no designer runs there.
        /// </summary>
        static bool IsInDesignMode()
        {
            try
            {
                return IsInWpfDesigner();
            }
            catch (System.IO.FileNotFoundException)
            {
                return false;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static bool IsInWpfDesigner()
        {
            return DesignerProperties.GetIsInDesignMode(new System.Windows.DependencyObject());
        }

        /// <summary>
        /// In the designer, always returns an in-memory storage.
        /// </summary>
        public IDataStorage Resolve(DataStorageType type)
        {
            if (IsInDesignMode())
				return new MemoryStorage();

			// Kinds below Local (None) resolve to null rather than a registered storage.
			return type < DataStorageType.Local
				? null : ServiceProvider.Instance.ResolveNamed<IDataStorage>(type.ToString());
        }
    }
}
