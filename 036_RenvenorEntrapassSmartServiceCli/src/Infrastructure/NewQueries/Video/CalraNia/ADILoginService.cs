/*
 * Declares an interface with no members, so it requires nothing of implementers.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Video.CalraNia
{
    public interface ADILoginService
    {
    }
}
