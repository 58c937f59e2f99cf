using System;
using System.Collections.Generic;

#if SERVER
using System.ServiceModel.Web;
#else
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
#endif
using System.Globalization;

namespace Renvenor.Entrapass.Configuration
{
	public class ServerConfig
	{
		public static readonly string OperatorLoginKey = "00000000-0000-0000-0000-000000000000";
		public static readonly Guid ConnectedProgramKey = Guid.Parse("00000000-0000-0000-0000-000000000000");

		public static Guid ConnectedRandomKey { get; set; }

		public static Dictionary<string, string> ServerConfigs = new Dictionary<string, string>();

		public static void Set(string key, string value)
		{
            if (ServerConfigs.ContainsKey(key))
			    ServerConfigs[key] = value;
            else
                ServerConfigs.Add(key, value);
		}

		public static string Get(string key)
		{
			if (ServerConfigs.ContainsKey(key))
				return ServerConfigs[key];

			return null;
		}

		public static T Get<T>(string key, T defaultValue) where T : IConvertible
		{
			String value = ServerConfigs.ContainsKey(key) ? ServerConfigs[key] : null;

			if ( value != null )
			{
				return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
			}

			return defaultValue;
		}

		/// <summary>
		/// Settings of the server's start (off when not given) under which the update window offers
		/// the classic client.
		/// </summary>
		public static bool QAModeEnabled
		{
			get { return Get(ServerConfigKeys.QAModeEnabled, false); }
		}

		public static bool V7ModeEnabled
		{
			get { return Get(ServerConfigKeys.V7ModeEnabled, false); }
		}
	}

	public class ServerConfigKeys
	{

        public ServerConfigKeys() { }

		public static readonly string EndPointServiceAddress = "EndPointAddress";
		public static readonly string MockEndPointServiceAddress = "MockEndPointAddress";		
		public static readonly string ApplicationID = "ApplicationID";
		public static readonly string RESTServicesServerCulture = "RESTServicesServerCulture";
		public static readonly string IntervalToRefreshInSecond = "IntervalToRefreshInSecond";
		public static readonly string IntervalToTimeOutInSecond = "IntervalToTimeOutInSecond";
		public static readonly string EventsMaxItems = "EventsMaxItems";
		public static readonly string EventsMaxTimeToKeepInMinutes = "EventsMaxTimeToKeepInMinutes";
		public static readonly string EventsDelayBetweenCallsInSeconds = "EventsDelayBetweenCallsInSeconds";
		public static readonly string ComponentStatesDelayBetweenCallsInSeconds = "ComponentStatesDelayBetweenCallsInSeconds";
		
		public static readonly string DefaultCardsColumnsConfiguration = "DefaultCardsColumnsConfiguration";
		public static readonly string EmailTest = "EmailTest";
		public static readonly string CardConfig = "CardConfig";
		public static readonly string UserName = "UserName";
		public static readonly string UserPassword = "UserPassword";
		public static readonly string BeginningMacAddress = "BeginningMacAddress";
		public static readonly string PackEdgeVideo = "PackEdgeVideo";
		public static readonly string PackHDVRVideo = "PackHDVRVideo";
		public static readonly string PackTVRVideo = "PackTVRVideo";
		public static readonly string PackVirtualKeypad = "PackVirtualKeypad";
		public static readonly string PackEdgeVideoMandatoryVersion = "PackEdgeVideoMandatoryVersion";
		public static readonly string PackHDVRVideoMandatoryVersion = "PackHDVRVideoMandatoryVersion";
		public static readonly string PackTVRVideoMandatoryVersion = "PackTVRVideoMandatoryVersion";
		public static readonly string PackVirtualKeypadMandatoryVersion = "PackVirtualKeypadMandatoryVersion";
		public static readonly string NativePrinter = "NativePrinter";
		public static readonly string CacheFastInvalidationTime = "CacheFastInvalidationTime";
		public static readonly string CacheInvalidationTime = "CacheInvalidationTime";
		public static readonly string CacheDeleteAfterInvalidationTime = "CacheDeleteAfterInvalidationTime";
		public static readonly string CacheTimerLengthTime = "CacheTimerLengthTime";
		public static readonly string LastColor = "LastColor";
		public static readonly string QAModeEnabled = "QAModeEnabled";
		public static readonly string V7ModeEnabled = "V7ModeEnabled";
	}
}
