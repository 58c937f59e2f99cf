using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    /// <summary>
    /// The server replies with a bare text status such as OK; equality and the bool conversion
    /// compare that text.
    /// </summary>
    [XmlRoot("ServiceCommandResult", Namespace = "")]
    public class ServiceCommandResultDto
    {
        /// <summary>
        /// The ok
        /// </summary>
        public static readonly ServiceCommandResultDto OK = new ServiceCommandResultDto("OK");
        /// <summary>
        /// The private constructor fixes the text of these shared instances; the public one exists
        /// for XmlSerializer.
        /// </summary>
        public static readonly ServiceCommandResultDto MissingParameter = new ServiceCommandResultDto("MissingParameter");

        public ServiceCommandResultDto()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceCommandResultDto"/> class with the specified text.
        /// </summary>
        /// <param name="text">The text.</param>
        private ServiceCommandResultDto(string text)
        {
            Text = text;
        }

        /// <summary>
        /// Read from the element's text content, not from a child element.
        /// </summary>
        [XmlText]
        public string Text { get; set; }

        /// <summary>
        /// Performs an implicit conversion from <see cref="ServiceCommandResultDto" /> to <see cref="bool" />.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <returns>
        /// The result of the conversion.
        /// </returns>
        public static implicit operator bool(ServiceCommandResultDto model)
        {
            // True only when the text is exactly OK, so any other or empty status converts to
            // false.
            return model == OK;
        }

        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        /// <param name="a">a.</param>
        /// <param name="b">The b.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator ==(ServiceCommandResultDto a, ServiceCommandResultDto b)
        {
            // A null left side is never equal to anything, even null, so null == null is false and
            // null != null is true.
            return ReferenceEquals(a, null) == false && a.Equals(b);
        }

        /// <summary>
        /// Implements the operator !=.
        /// </summary>
        /// <param name="a">a.</param>
        /// <param name="b">The b.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator !=(ServiceCommandResultDto a, ServiceCommandResultDto b)
        {
            // Defined as the negation of == so the two operators always agree, including on null
            // operands.
            return !(a == b);
        }

        /// <summary>
        /// Determines whether the specified <see cref="object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="object"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Any object that is not a ServiceCommandResultDto, null included, compares as
            // unequal.
            return Equals(obj as ServiceCommandResultDto);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode()
        {
            // Throws when Text is null, as on an empty deserialized instance.
            return Text.GetHashCode();
        }

        /// <summary>
        /// Returns a string that represents this instance.
        /// </summary>
        /// <returns>
        /// A string that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return Text;
        }

        /// <summary>
        /// Determines whether the specified <see cref="ServiceCommandResultDto" />, is equal to this instance.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="ServiceCommandResultDto" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(ServiceCommandResultDto other)
        {
            // Compared by text alone, so a deserialized OK equals the shared OK instance.
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            return Text == other.Text;
        }
    }
}
