/*
 * Wraps a bare integer XML reply such as <int>5</int>: the text fills Value, which converts
 * implicitly to int or to an invariant-culture string.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Globalization;
    using System.Xml.Serialization;

    [XmlRoot("int", DataType = "int")]
    public class IntResult
    {
        [XmlText]
        public int Value { get; set; }

        /// <summary>
        /// A null IntResult throws here, since Value is read without a check.
        /// </summary>
        public static implicit operator int(IntResult model) => model.Value;

        public static implicit operator string(IntResult model) => model.ToString();

        public override string ToString() => Value.ToString(CultureInfo.InvariantCulture);
    }
}
