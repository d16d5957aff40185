/*
 * One self-completion respondent, sent together with the column definitions.
 */
using System.Collections.Generic;
using Lormenia.Capi.Mobile.Common.Model;

namespace Lormenia.Capi.Mobile.Common.Payloads
{
	public class SelfCompletionRespondent
	{
		public MobileRespondent Respondent { get; set; }
		public List<string> ColumnDefinitions { get; set; }
	}
}
