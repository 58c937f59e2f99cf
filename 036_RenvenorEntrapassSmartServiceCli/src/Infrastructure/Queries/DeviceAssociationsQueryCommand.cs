/*
 * Holds the write commands for device associations and the XML shapes they send. Adding posts a
 * DeviceAssociationDto, the item command puts a single string, and deleting sends only an id. Each
 * command builds its request from the system URI, an endpoint name, the id and the session key,
 * then returns the send task typed to the expected reply. DeviceAssociationDto and
 * DeviceAssociationItemDto pair XML element names with properties and use ShouldSerialize methods
 * so that null strings are left out of the written XML.
 */
using System.Net.Http;
using System.Threading.Tasks;
using System.Threading;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using Newtonsoft.Json;
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class AddDeviceAssociationCommandQuery : ICommandQuery<IntResult>
    {
        /// <summary>
        /// Kept as a string and passed to Id as given, unlike the int id of the delete command
        /// below.
        /// </summary>
        private readonly string id;
        private readonly DeviceAssociationDto deviceAssociation;

        public AddDeviceAssociationCommandQuery(string id, DeviceAssociationDto deviceAssociation)
        {
            this.id = id;
            this.deviceAssociation = deviceAssociation;
        }

        /// <summary>
        /// The DTO is handed to PostXml as the request body, and the reply is read as IntResult
        /// rather than the ServiceCommandResultDto the other commands expect.
        /// </summary>
        public Task<IntResult> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return
                 QueryBuilder.Create(system.Uri)
                        .Endpoint("DeviceAssociations")
                        .Id(id)
                        .SessionKey(sessionKey)
                        .PostXml(deviceAssociation)
                        .ToQuery()
                        .SendAsync<IntResult>(cancellationToken);
        }
    }

    public class AddToDeviceAssociationCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly string id;
        private readonly string item;

        public AddToDeviceAssociationCommandQuery(string id, string item)
        {
            this.id = id;
            this.item = item;
        }

        /// <summary>
        /// The item string itself is the PUT body, not a DTO, and it is sent to the
        /// DeviceAssociationItems endpoint under the given association id.
        /// </summary>
        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return
                 QueryBuilder.Create(system.Uri)
                        .Endpoint("DeviceAssociationItems")
                        .Id(id)
                        .SessionKey(sessionKey)
                        .PutXml(item)
                        .ToQuery()
                        .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }

    public class DeleteDeviceAssociationCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        private readonly int id;

        public DeleteDeviceAssociationCommandQuery(int id)
        {
            this.id = id;
        }

        /// <summary>
        /// Only the id travels, and no body is attached to this DELETE.
        /// </summary>
        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return
                 QueryBuilder.Create(system.Uri)
                        .Endpoint("DeviceAssociations")
                        .Id(id)
                        .SessionKey(sessionKey)
                        .Delete()
                        .ToQuery()
                        .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }
    }

    /// <summary>
    /// The root element is DeviceAssociation with no XML namespace, so child elements are expected
    /// unqualified when this type is read back.
    /// </summary>
    [XmlTypeAttribute(AnonymousType = true)]
    [XmlRootAttribute("DeviceAssociation", Namespace = "", IsNullable = false)]
    public class DeviceAssociationDto : DataComponentDto
    {
        private string primaryNameField;

        private string secondaryNameField;

        private string commentField;

        /// <summary>
        /// Items is a plain string held alongside the DeviceAssociationItems list, and nothing in
        /// this class keeps the two in step.
        /// </summary>
        private string itemsField;

        [XmlElement("PrimaryName")]
        public string PrimaryName
        {
            get
            {
                return this.primaryNameField;
            }
            set
            {
                this.primaryNameField = value;
            }
        }

        [XmlElement("SecondaryName")]
        public string SecondaryName
        {
            get
            {
                return this.secondaryNameField;
            }
            set
            {
                this.secondaryNameField = value;
            }
        }

        [XmlElement("Comment")]
        public string Comment
        {
            get
            {
                return this.commentField;
            }
            set
            {
                this.commentField = value;
            }
        }

        [XmlElement("Items")]
        public string Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }

        /// <summary>
        /// CommissioningStateAsParent and DeviceAssociationItems have no ShouldSerialize method, so
        /// the serializer's default handling decides whether they are written.
        /// </summary>
        [XmlElement("CommissioningStateAsParent")]
        public EnumSerializer<CommissioningStates> CommissioningStateAsParent { get; set; }

        [XmlArray("DeviceAssociationItems")]
        [XmlArrayItem("DeviceAssociationItem")]
        public List<DeviceAssociationItemDto> DeviceAssociationItems { get; set; }

        /// <summary>
        /// XmlSerializer looks up public methods named ShouldSerialize followed by the property
        /// name, and a false result skips the element; only null is skipped here, and any non-null
        /// PrimaryName is written.
        /// </summary>
        public bool ShouldSerializePrimaryName()
        {
            return PrimaryName != null;
        }

        public bool ShouldSerializeSecondaryName()
        {
            return SecondaryName != null;
        }

        public bool ShouldSerializeComment()
        {
            return Comment != null;
        }

        /// <summary>
        /// Renaming a property without renaming its matching ShouldSerialize method breaks the
        /// pairing, and the serializer then silently ignores the check.
        /// </summary>
        public bool ShouldSerializeItems()
        {
            return Items != null;
        }
    }

    /// <summary>
    /// Describes one DeviceAssociationItem element, the entry type of
    /// DeviceAssociationDto.DeviceAssociationItems. Its attributes mix short and fully qualified
    /// forms, but both resolve to the same System.Xml.Serialization types.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot("DeviceAssociationItem", Namespace = "", IsNullable = false)]
    public class DeviceAssociationItemDto : DataComponentDto
    {

        private string itemIDField;

        private string descriptionField;

        private string objectIDField;

        private string subObjectIDField;

        /// <summary>
        /// ItemID, ObjectID and SubObjectID are kept as strings, so no numeric parsing happens on
        /// read and whatever text the service returns is stored unchanged.
        /// </summary>
        [XmlElement("ItemID")]
        public string ItemID
        {
            get
            {
                return this.itemIDField;
            }
            set
            {
                this.itemIDField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Description")]
        public string Description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("ObjectID")]
        public string ObjectID
        {
            get
            {
                return this.objectIDField;
            }
            set
            {
                this.objectIDField = value;
            }
        }

        [XmlElement("SubObjectID")]
        public string SubObjectID
        {
            get
            {
                return this.subObjectIDField;
            }
            set
            {
                this.subObjectIDField = value;
            }
        }

        /// <summary>
        /// CommissioningState is a raw string here, unlike the EnumSerializer used for
        /// CommissioningStateAsParent on the parent DTO, so no enum mapping is applied to it.
        /// </summary>
        [XmlElement("CommissioningState")]
        public string CommissioningState { get; set; }

        /// <summary>
        /// Each method below pairs with the property named after ShouldSerialize and returns false
        /// only for null; for example, an item with only ItemID set writes just the ItemID element.
        /// </summary>
        public bool ShouldSerializeItemID()
        {
            return ItemID != null;
        }

        public bool ShouldSerializeDescription()
        {
            return Description != null;
        }

        public bool ShouldSerializeObjectID()
        {
            return ObjectID != null;
        }

        public bool ShouldSerializeSubObjectID()
        {
            return SubObjectID != null;
        }

        public bool ShouldSerializeCommissioningState()
        {
            return CommissioningState != null;
        }
    }
}
