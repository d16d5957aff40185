using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common
{
	/// <summary>
	/// Contains available options for target environments.
	/// </summary>
	[Serializable]
	public enum FSMTargets
	{
		/// <summary>
		/// Web access.
		/// </summary>
		WI,

		/// <summary>
		/// Telephone operator.
		/// </summary>
		CATI,

		/// <summary>
		/// Access in personal presence of the respondent with the use of the respondent access device
		/// interviewer laptop.
		/// </summary>
		CAPI
	}
}
