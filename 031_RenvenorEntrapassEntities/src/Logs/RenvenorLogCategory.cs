/*
 * Category bits for log entries; combinations are joined with bitwise OR.
 */
using System;

namespace Renvenor.Entrapass.Entities.Logs
{
	[Flags]
	public enum RenvenorLogCategory
	{
		/// <summary>
		/// None is 1, not zero, so it is a real bit.
		/// </summary>
		None = 1,
		File = 2,
		SmartService = 4,
		/// <summary>
		/// Both is File | SmartService (2 | 4 = 6).
		/// </summary>
		Both = 6,
		Operator = File,
		CloudService = SmartService,
		Detail = 8,
		Informational = 16,
		Information = Informational,
		EvolutionEntrapass = 32,
		LdapBusiness = 64,
		LdapClient = 128,
		LdapIP = 256,
		OpenUI = 512
	}
}
