/*
 * Interview data upload for one respondent and response. GenerateChecksum hashes the two ids and
 * all three value maps in a fixed order into a Base64 MD5 string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Lormenia.Capi.Mobile.Common.Utils;

namespace Lormenia.Capi.Mobile.Common.Payloads
{
	public class MobileUpdateInterviewData
	{
		public int RespondentId { get; set; }
		public int ResponseId { get; set; }
		public Dictionary<string, string> RespondentValues { get; set; }
		public Dictionary<string, string> ResponseValues { get; set; }
		public Dictionary<string, string> ResponseControlValues { get; set; }

		public List<InterviewHistoryData> InterviewHistory { get; set; }

		public int InterviewerId { get; set; }

		/// <summary>
		/// Appends both ids as invariant digits with no separator, then each map's entries sorted
		/// by key with invariant comparison, each written in KeyValuePair's "[key, value]" form.
		/// For example, ids 12 and 3 with RespondentValues {b:2, a:1} begin as "123[a, 1][b, 2]".
		/// InterviewHistory and InterviewerId are not part of the hash. A null map makes OrderBy
		/// throw.
		/// </summary>
		public string GenerateChecksum()
		{
			var stringBuilder = new StringBuilder();

			stringBuilder.Append(RespondentId.ToString(CultureInfo.InvariantCulture));
			stringBuilder.Append(ResponseId.ToString(CultureInfo.InvariantCulture));

			foreach (var item in RespondentValues.OrderBy(i => i.Key, StringComparer.InvariantCulture))
			{
				stringBuilder.Append(item);
			}

			foreach (var item in ResponseValues.OrderBy(i => i.Key, StringComparer.InvariantCulture))
			{
				stringBuilder.Append(item);
			}

			foreach (var item in ResponseControlValues.OrderBy(i => i.Key, StringComparer.InvariantCulture))
			{
				stringBuilder.Append(item);
			}

			return SecurityUtil.CreateMd5Hash(stringBuilder.ToString());
		}
	}
}
