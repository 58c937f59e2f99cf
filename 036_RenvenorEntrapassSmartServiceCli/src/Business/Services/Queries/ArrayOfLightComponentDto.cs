/*
 * Declares an empty abstract base type with no members or serialization attributes.
 */
using System.Xml.Serialization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries
{
    public abstract class ArrayOfLightComponentDto
    {
    }
}
