/*
 * XML shape of a named value: Name is written as the name attribute and Text as the element's
 * text.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Video.CalraNia
{
    using System.Xml.Serialization;

    public class ExportParameter
    {
        [XmlAttribute(AttributeName = "name")]
        public string Name { get; set; }

        [XmlText]
        public string Text { get; set; }
    }
}
