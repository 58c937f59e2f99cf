using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Business.Options.Generic
{
    /// <summary>
    /// ListOptions
    /// </summary>
    public class ListOptions
    {
        /// <summary>
        /// ListOptions
        /// </summary>
        /// <param name="component">
        /// <see cref="ComponentType"/>
        /// </param>
        public ListOptions(ComponentType component)
        {
            // Component is fixed at construction and has no setter, so one options instance always
            // lists a single component type; build a new instance to list another.
            Component = component;
        }

        /// <summary>
        /// Component
        /// </summary>
        public ComponentType Component { get; }

        /// <summary>
        /// SubComponent
        /// </summary>
        public SubComponentType SubComponent { get; set; }

        /// <summary>
        /// ListFilter
        /// </summary>
        public string ListFilter { get; set; }

        /// <summary>
        /// ExtraFields
        /// </summary>
        public string[] ExtraFields { get; set; }

        /// <summary>
        /// IncludeUndefined
        /// </summary>
        public bool IncludeUndefined { get; set; }

        /// <summary>
        /// SiteSupported
        /// </summary>
        public bool? SiteSupported { get; set; }

        /// <summary>
        /// PhysicalAddress
        /// </summary>
        public PhysicalAddressType? PhysicalAddress { get; set; } = PhysicalAddressType.None;

        /// <summary>
        /// DeviceAssociation
        /// </summary>
        public DeviceAssociationType DeviceAssociation { get; set; }

        /// <summary>
        /// AssociateGroup
        /// </summary>
        public bool AssociateGroup { get; set; }

        /// <summary>
        /// FieldId
        /// </summary>
        public int? FieldId { get; set; }
    }

    /// <summary>
    /// ListOwnerOptions
    /// </summary>
    public class ListOwnerOptions : ListOptions
    {
        /// <summary>
        /// ListOwnerOptions
        /// </summary>
        /// <param name="component">
        /// <see cref="ComponentType"/>
        /// </param>
        /// <param name="ownerId"></param>
        public ListOwnerOptions(ComponentType component, int ownerId) : base(component)
        {
            // OwnerId is likewise read-only, so the owner scope cannot change after construction;
            // every other filter inherited from ListOptions stays settable.
            OwnerId = ownerId;
        }

        /// <summary>
        /// OwnerId
        /// </summary>
        public int OwnerId { get; }
    }
}
