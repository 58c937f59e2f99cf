/*
 * Reports whether a connection is unknown, established or has failed.
 */
namespace Renvenor.Entrapass.Entities.Enums
{
	public enum ConnectionState
	{
		Unknown = 0,
		Connected = 1,
		Failed = 2
	}
}
