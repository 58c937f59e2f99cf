/*
 * Fetches the hierarchy for one component and maps the XML reply. ExecuteAsync sends a GET to the
 * Hierarchies endpoint with the component id in the path and the session key as sdkey. The reply
 * is read into HierarchyDto, whose HierarchyItem children become Items entries with a description,
 * an object type and an id.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.ObjectLinks
{
    public class GetHierarchyCommandQuery : ICommandQuery<HierarchyDto>
    {
        private readonly ISystemBase system;
        private readonly int componentId;

        public GetHierarchyCommandQuery(ISystemBase system, int componentId)
        {
            this.system = system;
            this.componentId = componentId;
        }

        public Task<HierarchyDto> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Hierarchies")
                .Id(componentId)
                .UrlParameter("sdkey", sessionKey)
                .Get()
                .ToQuery()
                .SendAsync<HierarchyDto>(cancellationToken);
        }
    }

    [XmlRoot(ElementName = "Hierarchy")]
    public class HierarchyDto
    {
        [XmlElement("HierarchyItem")] 
        public HierarchyItemDto[] Items { get; set; }
    }

    [XmlRoot(ElementName = "HierarchyItem", IsNullable = false)]
    public class HierarchyItemDto
    {
        [XmlElement("Description")]
        public string Description { get; set; }

        [XmlElement("ObjectType")]
        public string ObjectType { get; set; }

        /// <summary>
        /// The property is named Id but binds to the UniqueId element, so changing the attribute,
        /// not the property name, changes what is read.
        /// </summary>
        [XmlElement("UniqueId")]
        public int Id { get; set; }
    }  
}
