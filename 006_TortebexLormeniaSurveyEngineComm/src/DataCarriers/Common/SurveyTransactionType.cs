namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common
{
	/// <summary>
	/// Defines available transaction types.
	/// transaction type instantiates specific fsm launching or lunching confitions.
	/// </summary>
	public enum SurveyTransactionType
	{
		/// <summary>
		/// Normal transaction
		/// </summary>
		Normal,

		/// <summary>
		/// Medium transaction
		/// </summary>
		Medium,

		/// <summary>
		/// Small transaction
		/// </summary>
		Small,

		/// <summary>
		/// Mini transaction
		/// </summary>
		Mini,

		Interview,

		Assessment,

		Web360,

		Education
	}
}
