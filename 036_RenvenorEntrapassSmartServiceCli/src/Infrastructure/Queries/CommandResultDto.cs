/*
 * Maps the CommandResult XML element to properties for XmlSerializer, with no namespace on the
 * root. The optional text fields have ShouldSerialize methods, which XmlSerializer calls to decide
 * whether to write an element, so null strings are left out. ResultCode and ImageLength are value
 * types and are always written, 0 included, and every element name is set explicitly, so renaming
 * a property does not change the XML.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Text;
	using System.Xml.Serialization;
    using Business.Models;

    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "CommandResult", IsNullable = false, Namespace = "")]
    public class CommandResultDto
    {
        [XmlElement(ElementName = "ResultCode")]
        public int ResultCode { get; set; }

        /// <summary>
        /// XmlSerializer treats StringBuilder as a complex type, so the element is read and
        /// written as plain text through ResultBufferText.
        /// </summary>
        [XmlIgnore]
        public StringBuilder ResultBuffer { get; set; }

        [XmlElement(ElementName = "ResultBuffer")]
        public string ResultBufferText
        {
            get { return this.ResultBuffer == null ? null : this.ResultBuffer.ToString(); }
            // Round trip: reading "<ResultBuffer>abc</ResultBuffer>" sets ResultBuffer to a new
            // builder holding "abc". A null value leaves ResultBuffer null, and a null builder
            // gives a null text, which XmlSerializer leaves out on write.
            set { this.ResultBuffer = value == null ? null : new StringBuilder(value); }
        }

        /// <summary>
        /// XmlSerializer writes a byte array as base64 text.
        /// </summary>
        [XmlElement(ElementName = "ImageBuffer")]
        public byte[] ImageBuffer { get; set; }

        [XmlElement(ElementName = "PictureType")]
        public string PictureType { get; set; }

        /// <summary>
        /// Returning false makes XmlSerializer skip the PictureType element. The ShouldSerialize
        /// methods below use the same null check, each for its own property.
        /// </summary>
        public bool ShouldSerializePictureType()
        {
            return this.PictureType != null;
        }

        [XmlElement(ElementName = "ImageLength")]
        public int ImageLength { get; set; }

        [XmlElement(ElementName = "PictureVersion")]
        public string PictureVersion { get; set; }

        public bool ShouldSerializePictureVersion()
        {
            return PictureVersion != null;
        }

        [XmlElement(ElementName = "ErrorMessage")]
        public string ErrorMessage { get; set; }

        public bool ShouldSerializeErrorMessage()
        {
            return ErrorMessage != null;
        }

        [XmlElement(ElementName = "PrimaryErrorText")]
        public string PrimaryErrorText { get; set; }

        public bool ShouldSerializePrimaryErrorText()
        {
            return PrimaryErrorText != null;
        }

        [XmlElement(ElementName = "SecondaryErrorText")]
        public string SecondaryErrorText { get; set; }
        public bool ShouldSerializeSecondaryErrorText()
        {
            return SecondaryErrorText != null;
        }

        [XmlElement(ElementName = "ErrorVisible")]
        public string ErrorVisible { get; set; }

        public bool ShouldSerializeErrorVisible()
        {
            return ErrorVisible != null;
        }
    }
}
