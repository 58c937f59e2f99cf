/*
 * Declares an abstract class with no members or behavior of its own.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public abstract class ArrayOfLightComponentDto
    {
    }
}
