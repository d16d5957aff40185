/*
 * Reply to an email request; IsSentSuccessfully is false unless set.
 */
namespace Lormenia.Capi.Mobile.Common.Payloads
{
	public class MobileEmailInfo
	{
		public MobileEmailInfo()
		{
		}

		public MobileEmailInfo(bool isSentSuccessfully)
		{
			IsSentSuccessfully = isSentSuccessfully;
		}

		public bool IsSentSuccessfully { get; set; }
	}
}
