/*
 * Describes an email to send: the sender, the To, CC and BCC lists, the subject, the HTML and text
 * bodies with a format choice, and a project id.
 */
namespace Lormenia.Capi.Mobile.Common.Model
{
	public enum BodyFormat
	{
		/// <summary>
		/// Both takes the value 2, after HTML at 0 and Text at 1.
		/// </summary>
		HTML = 0, Text, Both
	}

	public class MobileEmail
	{
		public string From { get; set; }
		public string[] To { get; set; }
		public string[] CC { get; set; }
		public string[] BCC { get; set; }
		public string Subject { get; set; }
		public string BodyText { get; set; }
		public string BodyHtml { get; set; }
		public int Encoding { get; set; }
		public BodyFormat Type { get; set; }
		public string ProjectId { get; set; }
	}
}
