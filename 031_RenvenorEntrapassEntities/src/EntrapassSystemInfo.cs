namespace Renvenor.Entrapass.Entities
{
	/// <summary>
	/// Details of the system the SDK is connected to.
	/// </summary>
	public class EntrapassSystemInfo
	{
		public bool IsMac { get; set; }

		public string ConnectionName { get; set; }

		public string SmartLinkVersion { get; set; }

		public string SmartServiceVersion { get; set; }

		/// <summary>
		/// The Entrapass system to which the SDK is connected / has Access to.
		/// </summary>
		public SystemType SystemType { get; set; }
	}

	public enum SystemType
	{
		Unknown = 0,
		
		/// <summary>
		/// The Entrapass System is a Standalone server or a Global Server
		/// </summary>
		Global = 1,

		/// <summary>
		/// The Entrapass System is a Corporate Server
		/// </summary>
		Corporate = 2,

		GE = Global,

		CE = Corporate
	}
}
