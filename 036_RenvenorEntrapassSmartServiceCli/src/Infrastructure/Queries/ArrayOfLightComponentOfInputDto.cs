/*
 * Maps an ArrayOfLightComponentOfInput XML reply to a typed object by adding an array of input
 * entries to the ArrayOfLightComponentDto base.
 */
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName="ArrayOfLightComponentOfInput", IsNullable=false, Namespace="")]
    public class ArrayOfLightComponentOfInputDto : ArrayOfLightComponentDto
    {
        /// <summary>
        /// XmlElement on an array reads the repeated sibling elements directly, with no wrapper
        /// element around them.
        /// </summary>
        [XmlElement(ElementName="LightComponentOfInput")]
        public LightComponentOfInputDto[] Items { get; set; }
    }
}
