/*
 * A plain public-field carrier identifying one survey response, with IssuedAt keeping its UTC
 * offset.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
	public class SurveyResponseEvent
	{
		public int CompanyId;
		public string ProjectId;
		public SurveyResponseDatabaseType DatabaseType;
		public int RespondentId;
		public int ResponseId;
		public DateTimeOffset IssuedAt;
	}
}
