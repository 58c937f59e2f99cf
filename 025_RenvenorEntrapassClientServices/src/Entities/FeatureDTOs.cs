using System.Xml.Serialization;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Entities
{
    [XmlRoot("ComponentFullStatus")]
    public class ComponentFullStatusDTO : IRestResponse
    {
    }

    [XmlRoot("DoorFeatures")]
    public class DoorFeaturesDTO : IRestResponse
    {
    }

    [XmlRoot("DoorsFeatures")]
    public class DoorsFeaturesDTO : IRestResponse
    {
    }

    [XmlRoot("InputFeatures")]
    public class InputFeaturesDTO : IRestResponse
    {
    }

    [XmlRoot("InputsFeatures")]
    public class InputsFeaturesDTO : IRestResponse
    {
    }

    [XmlRoot("RelayFeatures")]
    public class RelayFeaturesDTO : IRestResponse
    {
    }

    [XmlRoot("RelaysFeatures")]
    public class RelaysFeaturesDTO : IRestResponse
    {
    }
}
