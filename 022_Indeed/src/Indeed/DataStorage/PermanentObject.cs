/*
 * Storable object whose property values are kept in the Permanent storage kind.
 */
namespace Indeed.DataStorage
{
    public class PermanentObject : StorableObject
    {
        public PermanentObject() : base(DataStorageType.Permanent)
        {
        }
    }
}
