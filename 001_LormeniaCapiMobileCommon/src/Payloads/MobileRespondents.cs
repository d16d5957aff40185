/*
 * A batch of respondents sent with column definitions and the time of the sync.
 */
using System;
using System.Collections.Generic;
using Lormenia.Capi.Mobile.Common.Model;

namespace Lormenia.Capi.Mobile.Common.Payloads
{
	public class MobileRespondents
	{
		public IList<MobileRespondent> Respondents { get; set; }
		public List<string> ColumnDefinitions { get; set; }
		public DateTime SyncTime { get; set; }
	}
}
