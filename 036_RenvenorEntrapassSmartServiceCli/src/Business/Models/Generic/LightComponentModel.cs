using System.Collections.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Generic
{
    /// <summary>
    /// Defines a light model (may have additional fields).
    /// </summary>
    public class LightComponentModel : ModelBase
    {
        /// <summary>
        /// Gets or sets the Id.
        /// </summary>
        public int Id
        {
            get => GetProperty<int>(nameof(Id));
            set => SetProperty(value, nameof(Id));
        }

        /// <summary>
        /// Gets or sets a description.
        /// </summary>
        public string Description
        {
            get => GetProperty<string>(nameof(Description));
            set => SetProperty(value, nameof(Description));
        }

        /// <summary>
        /// Gets or sets the component type.
        /// </summary>
        public ComponentType Component
        {
            get => GetProperty<ComponentType>(nameof(Component));
            set => SetProperty(value, nameof(Component));
        }

        /// <summary>
        /// Gets or sets the additional fields.
        /// </summary>
        public IDictionary<string, string> ExtendedFields
        {
            get => GetProperty<IDictionary<string, string>>(nameof(ExtendedFields));
            set => SetProperty(value, nameof(ExtendedFields));
        }
    }
}
