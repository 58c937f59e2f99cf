/*
 * Plain settable container for a command outcome: a result code, a text buffer, primary and
 * secondary error texts, an error-visible flag kept as text, and image bytes with type, length and
 * version.
 */
using System.Text;
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries
{
    /// <summary>
    /// The empty namespace makes the root element unqualified.
    /// </summary>
    [XmlRootAttribute(Namespace = "")]
    public class CommandResult
    {
        public int ResultCode { get; set; }

        public StringBuilder ResultBuffer { get; set; }

        public string PrimaryErrorText { get; set; }

        public string SecondaryErrorText { get; set; }

        public string ErrorVisible { get; set; }

        public byte[] ImageBuffer { get; set; }
        public string PictureType { get; set; }
        public int ImageLength { get; set; }
        public string PictureVersion { get; set; }
    }
}
