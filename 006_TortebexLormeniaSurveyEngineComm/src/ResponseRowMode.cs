namespace Tortebex.Lormenia.SurveyEngine.Common
{
	/// <summary>
	/// Enumeration defining Response row mode.
	/// </summary>
	public enum ResponseRowMode
	{
		/// <summary>
		/// row exists and it's necessary to update it
		/// </summary>
		Update,

		/// <summary>
		/// row doesn't exist and it's necessary to insert it
		/// </summary>
		Insert
	}
}
