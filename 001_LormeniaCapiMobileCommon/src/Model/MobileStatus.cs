/*
 * Status request bundling the device, the login wrapper and the access token.
 */
namespace Lormenia.Capi.Mobile.Common.Model
{
	public class MobileStatus
	{
		public MobileDevice MobileDevice { get; set; }
		public MobileEndUserLogin MobileEndUserLogin { get; set; }
		public string AccessToken { get; set; }
	}
}
