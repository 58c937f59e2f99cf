/*
 * Defines the XML root CameraPresetsAndSequences, which holds a preset count and a CameraPresets
 * wrapper of Preset elements. PtzSessionWrapper deserializes preset-list text into this type.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Renvenor.Entrapass.Web.UI.VideoApi
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "CameraPresetsAndSequences", IsNullable = false, Namespace = "")]
    public class PtzCameraXml
    {
        /// <summary>
        /// ToPresetList returns Presets only when this count is above zero.
        /// </summary>
        [XmlElement(ElementName = "CameraPresetCount")]
        public int CameraPresetCount { get; set; }

        [XmlArray(ElementName = "CameraPresets")]
        [XmlArrayItem(ElementName = "Preset")]
        public List<PtzPreset> Presets { get; set; }
    }
}
