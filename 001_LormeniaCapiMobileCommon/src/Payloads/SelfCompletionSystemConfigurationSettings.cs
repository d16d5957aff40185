/*
 * Settings for the self-completion app: Android and iOS minimum versions, mandatory-update flags
 * and feature toggle names.
 */
using System.Collections.Generic;

namespace Lormenia.Capi.Mobile.Common.Payloads
{
	public class SelfCompletionSystemConfigurationSettings
	{
		public string AndroidAppMinVersion { get; set; }
		public bool AndroidAppMandatoryUpdate { get; set; }
		public string IosAppMinVersion { get; set; }
		public bool IosAppMandatoryUpdate { get; set; }
		public List<string> FeatureToggles { get; set; }
	}
}
