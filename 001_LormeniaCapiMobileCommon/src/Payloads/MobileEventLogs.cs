/*
 * A batch of event log entries sent with device context. The context is the platform, OS and app
 * versions, device model, connection type, app name and device id.
 */
using System.Collections.Generic;
using Lormenia.Capi.Mobile.Common.Model;

namespace Lormenia.Capi.Mobile.Common.Payloads
{
	public class MobileEventLogs
	{
		public CommonConstants.PlatformType PlatformType { get; set; }
		public string OsVersion { get; set; }
		public string AppVersion { get; set; }
		public string DeviceModel { get; set; }
		public string ConnectionType { get; set; }
		public string AppName { get; set; }
		public string DeviceId { get; set; }
		public List<MobileEventLog> EventLogs { get; set; }
	}
}
