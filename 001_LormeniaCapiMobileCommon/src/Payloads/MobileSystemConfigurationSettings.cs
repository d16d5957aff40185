/*
 * Settings for the interviewer app: a minimum app version and a mandatory-update flag for each of
 * Android, iOS and Windows, plus a list of feature toggle names.
 */
using System.Collections.Generic;

namespace Lormenia.Capi.Mobile.Common.Payloads
{
	public class MobileSystemConfigurationSettings
	{
		/// <summary>
		/// Versions are strings, so comparing one with a System.Version needs parsing first.
		/// </summary>
		public string CapiAndroidAppMinVersion { get; set; }
		public bool CapiAndroidAppMandatoryUpdate { get; set; }
		public string CapiIosAppMinVersion { get; set; }
		public bool CapiIosAppMandatoryUpdate { get; set; }
		public string CapiWindowsAppMinVersion { get; set; }
		public bool CapiWindowsAppMandatoryUpdate { get; set; }
		public List<string> FeatureToggles { get; set; }
	}
}
