/*
 * An email that also names the output file for a PDF.
 */
namespace Lormenia.Capi.Mobile.Common.Model
{
	public class MobilePdfEmail : MobileEmail
	{
		public string OutputFileName { get; set; }
	}
}
