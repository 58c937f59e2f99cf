/*
 * Five string constants, each holding exactly its own identifier as text, the same value nameof
 * would give.
 */
namespace Renvenor.Entrapass.Ldap.ActiveDirectoryService.Constants
{
	public static class UnderlyingCardModelTypes
	{
		public const string CardNumberStateType = "CardNumberStateType";
		public const string CardStateType = "CardStateType";
		public const string PrintCardStateType = "PrintCardStateType";
		public const string PropagateToTenantFieldType = "PropagateToTenantFieldType";
		public const string StateType = "StateType";
	}
}
