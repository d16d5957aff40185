/*
 * Wraps login info as one string, such as SecurityUtil's encrypted end-user output.
 */
namespace Lormenia.Capi.Mobile.Common.Model
{
	public class MobileEndUserLogin
	{
		public MobileEndUserLogin()
		{
		}

		public string EncryptedLoginInfo { get; set; }
	}
}
