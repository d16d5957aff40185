/*
 * One step of interview history: the question, loop and call-block state, navigation direction,
 * sequence number, timestamp and whether back-to may target it.
 */
using System;

namespace Lormenia.Capi.Mobile.Common.Payloads
{
	public class InterviewHistoryData
	{
		public string CallBlockState { get; set; }
		public CommonConstants.Direction Direction { get; set; }
		public string LoopContext { get; set; }
		public string QuestionId { get; set; }
		public int ResponseId { get; set; }
		public int SequenceNumber { get; set; }
		public DateTime Timestamp { get; set; }
		public bool ValidForBackTo { get; set; }
	}
}
