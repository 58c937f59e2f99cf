using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    /// <summary>
    /// Reads a bare string element; the text content becomes Value.
    /// </summary>
    [XmlRoot(ElementName = "string", DataType = "string")]
    public class StringResult
    {
        [XmlText]
        public string Value { get; set; }

        /// <summary>
        /// A null model throws here, and a missing text gives null.
        /// </summary>
        public static implicit operator string(StringResult model)
        {
            return model.ToString();
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>

        public override string ToString()
        {
            return Value;
        }
    }
}
