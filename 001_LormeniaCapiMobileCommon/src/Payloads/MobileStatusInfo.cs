/*
 * Status reply carrying an access token and whether the console was deactivated.
 */
namespace Lormenia.Capi.Mobile.Common.Payloads
{
	public class MobileStatusInfo
	{
		public MobileStatusInfo(bool consoleDeactivated) => ConsoleDeactivated = consoleDeactivated;

		public MobileStatusInfo()
		{
		}

		public string AccessToken { get; set; }

		public bool ConsoleDeactivated { get; set; }
	}
}
