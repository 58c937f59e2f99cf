/*
 * Declares a class that holds only a parameterless constructor and has no behavior.
 */
namespace Renvenor.Entrapass.ViewModels.Commands.Operators
{
    public class HandleOperatorActionResponseCommand
    {
        public HandleOperatorActionResponseCommand()
        {
        }
    }
}
