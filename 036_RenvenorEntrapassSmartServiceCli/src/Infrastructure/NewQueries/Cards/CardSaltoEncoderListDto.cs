namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Cards
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// Class SaltoEncoderList.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "SaltoDBEncoder", IsNullable = false, Namespace = "")]
    public class CardSaltoEncoderListDto
    {
        /// <summary>
        /// Gets or sets the salto encoder item list.
        /// </summary>
        /// <value>The salto encoder item list.</value>
        [XmlArray(ElementName = "EncoderItemList")]
        [XmlArrayItem(ElementName = "EncoderItem")]
        public List<CardSaltoEncoderItemDto> EncoderItemList { get; set; }
    }
}
