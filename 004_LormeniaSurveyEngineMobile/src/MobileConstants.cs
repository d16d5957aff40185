// ReSharper disable InconsistentNaming

using System;

namespace Lormenia.SurveyEngine.Mobile
{
	/// <summary>
	/// These enums are nested, so callers name them as MobileConstants.CapiRespondentSource and
	/// MobileConstants.RespondentSyncStatus.
	/// </summary>
	public static class MobileConstants
	{
		[Serializable]
		public enum CapiRespondentSource
		{
			Server,
			Console,
			Undefined
		}

		public enum RespondentSyncStatus
		{
			/// <summary>
			/// The respondent is ready for syncronize with server
			/// </summary>
			Ready,

			/// <summary>
			/// The respondent is being updated by a syncronize process
			/// </summary>
			Updating,
		}
	}
}
