using System.Collections.Generic;
using System.Reflection;
using Renvenor;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates
{
    /// <summary>
    /// Component Item state model
    /// </summary>
    public class ComponentStateItemModel : ModelBase
    {
        /// <summary>
        /// Gets the unique identifier.
        /// </summary>
        /// <value>
        /// The unique identifier.
        /// </value>
        public int? Id
        {
            get
            {
                // Every typed value is read from Properties on each get; nothing is cached.
                return (Properties.GetValueOrDefault("UNIQUEID")).ToNullableInt32();
            }
        }

        /// <summary>
        /// Gets the status identifier.
        /// </summary>
        /// <value>
        /// The status identifier.
        /// </value>
        public int? StatusId
        {
            get { return (Properties.GetValueOrDefault("STATUSID")).ToNullableInt32(); }
        }

        /// <summary>
        /// Gets the result.
        /// </summary>
        /// <value>
        /// The result.
        /// </value>
        public ComponentStateResultType Result
        {
            // Result is passed the raw text, including null when the key is missing.
            get { return ComponentStateResultTypeExtensions.From(Properties.GetValueOrDefault("RESULT")); }
        }

        /// <summary>
        /// Gets or sets the properties.
        /// </summary>
        /// <value>
        /// The properties.
        /// </value>
        public IDictionary<string, string> Properties
        {
            get
            {
                return GetProperty<IDictionary<string, string>>();
            }
            // Replacing the dictionary is the only change path; editing entries in place raises no
            // notifications.
            internal set
            {
                SetProperty(value);

                // Cause the model trigger all properties values are changed.
                foreach (PropertyInfo propertyInfo in GetType().GetRuntimeProperties())
                {
                    // Skipped because SetProperty is expected to raise its own change notice.
                    if (propertyInfo.Name == nameof(Properties))
                    {
                        continue;
                    }

                    OnPropertyChanged(propertyInfo.Name);
                }
            }
        }
    }
}
