/*
 * Wraps an XML int root element whose text is the integer, with implicit conversions to int and to
 * an invariant-culture string.
 */
using System.Globalization;
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries
{
    [XmlRoot(ElementName = "int", DataType = "int")]
    public class IntResult
    {
        [XmlText]
        public int Value { get; set; }

        /// <summary>
        /// Both conversions read the instance, so converting a null IntResult throws
        /// NullReferenceException.
        /// </summary>
        public static implicit operator int(IntResult model) => model.Value;

        public static implicit operator string(IntResult model) => model.ToString();

        public override string ToString()
        {
            return this.Value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
