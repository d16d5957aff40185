using System;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support
{
	/// <summary>
	/// Compares a browser plug-in version that the request reports (such as "10,0,32" or
	/// "5.1.2") with the lowest version a survey needs; an unknown version is not enabled.
	/// </summary>
	public static class FlexDetection
	{
		public static bool IsVersionEnabled(string minimumVersion, string installedVersion)
		{
			Version minimum, installed;
			return Version.TryParse(Normalize(installedVersion), out installed)
				&& Version.TryParse(Normalize(minimumVersion), out minimum)
				&& installed >= minimum;
		}

		/// <summary>
		/// Commas become dots and a bare major number gets ".0", as Version needs two parts.
		/// </summary>
		private static string Normalize(string version)
		{
			if (string.IsNullOrEmpty(version))
			{
				return version;
			}
			version = version.Replace(',', '.');
			return version.Contains(".") ? version : version + ".0";
		}
	}
}
