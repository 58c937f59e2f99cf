using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Indeed.Models
{
    /// <summary>
    /// Base class for all client side DTOs, including events
    /// </summary>
    [DataContract]
    public class EntityBase : Bindable
    {
        #region Methods

        /// <summary>
        /// Simple and efficient clone for DTOs
        /// </summary>
        public EntityBase Clone()
        {
            // Shallow copy, so reference-type members such as nested objects and collections are
            // shared with the original.
            return this.MemberwiseClone() as EntityBase;
        }

        #endregion Methods
    }
}
