using System.Xml.Serialization;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Models
{
    /// <summary>
    /// An operator account as read for the operator screens.
    /// </summary>
    [XmlRoot("OperatorInfo")]
    public class OperatorInfos : IRestResponse
    {
    }
}
