/*
 * Bug report payload: raw bytes labelled with the console's name, version and end-user list.
 */
namespace Lormenia.Capi.Mobile.Common.Model
{
	public class MobileBugReport
	{
		public string ConsoleName { get; set; }
		public string ConsoleVersion { get; set; }
		public int EndUserListId { get; set; }
		public byte[] RawContent { get; set; }
	}
}
