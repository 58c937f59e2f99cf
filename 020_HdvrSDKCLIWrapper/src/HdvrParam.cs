/*
 * Lists parameter kinds as int values, numbered from zero in declaration order.
 */
namespace HdvrSDKCLIWrapper
{
	public enum HdvrParam : int
	{
		/// <summary>
		/// Being zero, Invalid is the default value of an uninitialized HdvrParam.
		/// </summary>
		Invalid,
		Discover,
		Login,
		Config,
		Status,
		Loss,
		Motion,
		Connected,
		Live,
		Stored,
		SoftTrigger,
		InputTrigger,
		Display,
		SearchComplete,
		Temperature,
		License,
		DeviceFail,
		StorageAlarm,
		DeviceButton,
		LicensePacket,
	}
}
