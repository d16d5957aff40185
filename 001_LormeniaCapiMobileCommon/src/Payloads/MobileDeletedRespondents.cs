/*
 * Lists the guids of deleted respondents; its only constructor stores the given array as is.
 */
using System;

namespace Lormenia.Capi.Mobile.Common.Payloads
{
	public class MobileDeletedRespondents
	{
		public MobileDeletedRespondents(Guid[] deletedRespondents) => DeletedRespondents = deletedRespondents;

		public Guid[] DeletedRespondents { get; set; }
	}
}
