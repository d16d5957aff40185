/*
 * Reply to an interview data update: a result code and a checksum.
 */
namespace Lormenia.Capi.Mobile.Common.Payloads
{
	public class MobileUpdateInterviewDataResult
	{
		public CommonConstants.CapiUpdateInterviewDataResult Result { get; set; }
		public string Checksum { get; set; }
	}
}
