namespace Tortebex.Lormenia.SurveyEngine.Common
{
	/// <summary>
	/// Denotes the type of constraint
	/// </summary>
    public enum ConstraintEnforcementType
    {
		/// <summary>
		/// Constraint is enforced using any script processor (code in any type)
		/// </summary>
		Script,
		/// <summary>
		/// Constraint is declared in background variable style "Question level --> Edit constraint"
		/// </summary>
		BackgroundVariable,
		/// <summary>
		/// The position in the list sets the numeric value; inserting a member before others
		/// changes the values that follow it.
		/// </summary>
		PanelVariable,

		/// <summary>
		/// Constraint is declared using "Panel Options --> Panelist profile variable" pane
		/// </summary>
		CommunityPanelVariable,

		Background = BackgroundVariable,

		RespondentTransfer = BackgroundVariable,

		Panel = PanelVariable,

		PanelTransfer = PanelVariable,

		CommunityPanelTransfer = CommunityPanelVariable,

		Professional,

		TruncateString,

		RoundNumber,

		TruncateAndRoundNumber
    }
}
