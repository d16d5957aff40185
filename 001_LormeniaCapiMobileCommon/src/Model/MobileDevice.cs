/*
 * Describes a device: hardware id, activation code, platform, OS and app versions, and whether its
 * local database is encrypted.
 */
using System;

namespace Lormenia.Capi.Mobile.Common.Model
{
	public class MobileDevice
	{
		/// <summary>
		/// Stores each argument in its matching property; AppVersion is a System.Version, so it
		/// compares by numeric parts.
		/// </summary>
		public MobileDevice(string activationCode, string hardwareId, CommonConstants.PlatformType osName,
			string osVersion, Version appVersion, bool isDeviceDbEncrypted)
		{
			HardwareId = hardwareId;
			ActivationCode = activationCode;
			OsName = osName;
			OsVersion = osVersion;
			AppVersion = appVersion;
			IsDeviceDbEncrypted = isDeviceDbEncrypted;
		}

		/// <summary>
		/// Leaves every property at its default value.
		/// </summary>
		public MobileDevice()
		{
		}

		public string HardwareId { get; set; }
		public string ActivationCode { get; set; }
		public CommonConstants.PlatformType OsName { get; set; }
		public string OsVersion { get; set; }
		public Version AppVersion { get; set; }
		public bool IsDeviceDbEncrypted { get; set; }
	}
}
