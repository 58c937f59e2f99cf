/*
 * Represents one PTZ preset read from XML, with its number and display name.
 */
using System.Xml.Serialization;
using Renvenor.Entrapass.Web.UI.Operation.Video;

namespace Renvenor.Entrapass.Web.UI.VideoApi
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "Preset", IsNullable = false, Namespace = "")]
    public class PtzPreset : IPtzPreset
    {
        [XmlElement(ElementName = "Number")]
        public int Number { get; set; }

        [XmlElement(ElementName = "Name")]
        public string Name { get; set; }

        /// <summary>
        /// Number plus one; for example, number 0 gives 1.
        /// </summary>
        public int Base1Number { get { return Number + 1; } }
        private int copyNumber;
        public int CopyNumber
        {
            get { return copyNumber; }
            // A nonzero value appends " (n)" to Name, so "Gate" with 2 becomes "Gate (2)". Setting
            // it again appends again, and setting 0 leaves Name unchanged.
            set
            {
                copyNumber = value;
                if (copyNumber != 0)
                    Name = string.Format("{0} ({1})", Name, value);
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
