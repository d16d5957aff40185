/*
 * Reply to a bug report saying whether it was processed successfully; the flag is false unless
 * set.
 */
namespace Lormenia.Capi.Mobile.Common.Payloads
{
	public class MobileBugReportInfo
	{
		public MobileBugReportInfo()
		{
		}

		public MobileBugReportInfo(bool isProcessedSuccessfully)
		{
			IsProcessedSuccessfully = isProcessedSuccessfully;
		}

		public bool IsProcessedSuccessfully { get; set; }
	}
}
