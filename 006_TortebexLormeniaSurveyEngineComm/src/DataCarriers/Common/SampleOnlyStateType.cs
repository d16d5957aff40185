using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common
{
	/// <summary>
	/// Enumeration contains available sampleonly states.
	/// </summary>
	[Serializable]
	public enum SampleOnlyStateType
	{
		/// <summary>
		/// Not sampleonly case.
		/// </summary>
		None,

		/// <summary>
		/// Interview hasn't been started yet.
		/// </summary>
		NotStarted,

		/// <summary>
		/// In progress.
		/// </summary>
		InProgress,

		/// <summary>
		/// Final status has been set.
		/// </summary>
		StatusSet,

		Allowed,

		Open,

		Closed
	}
}
