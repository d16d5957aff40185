/*
 * A respondent record with ids, interviewer, description and source. Response data and control
 * data are key-value maps, and column values are kept as a list.
 */
using System.Collections.Generic;

namespace Lormenia.Capi.Mobile.Common.Model
{
	public class MobileRespondent
	{
		public string Rowguid { get; set; }
		public int RespondentId { get; set; }
		public string Sid { get; set; }
		public int InterviewerId { get; set; }
		public string Description { get; set; }
		/// <summary>
		/// Console is 0, so this is Console when left unset.
		/// </summary>
		public CommonConstants.CapiRespondentSource RespondentSource { get; set; }
		public Dictionary<string, string> ResponseData { get; set; }
		public Dictionary<string, string> ResponseControlData { get; set; }
		public List<string> ColumnValues { get; set; }
	}
}
