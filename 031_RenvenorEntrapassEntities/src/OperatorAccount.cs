/*
 * Declares an operator account type that has no members.
 */
namespace Renvenor.Entrapass.Entities
{
	public class OperatorAccount
    {
        
    }
}
