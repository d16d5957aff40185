/*
 * Fixed negative codes for built-in states, kept below zero so they stay apart from the positive
 * ids that FSM_StateDictionary numbers from 1 upward. Two extension methods on int? classify login
 * outcomes.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
	/// <summary>
	/// Description of the built-in states.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
	[System.Serializable]
    public static class States
    {
		/// <summary>
		/// Set far below the other codes, so it is not one of the consecutive values from -1 to
		/// -18.
		/// </summary>
		public const int UNDEFINED = -999;
		public const int TOO_MANY_LOGIN_ATTEMPTS = -18;
		public const int POSTPONED = -17;
		public const int PREVIEW_EMPTY = -16;
		public const int REQUEST_EXPIRED = -15;
		public const int ABORTED = -14;
		public const int SEARCH = -13;
		public const int IN_SERVICE = -12;
		public const int INTERNAL_ERROR = -11;
		public const int TERMINATED = -10;
		public const int REJECTED = -9;
		public const int LOGIN = -8;
		public const int LOGIN_FAILED = -7;
		public const int UI_CONTINUE = -6;
		public const int ENTRY_CONTINUE = -5;
		public const int COMPLETED = -4;
		public const int EXIT = -3;
		public const int INTERVIEW_END = -2;
		public const int INTERVIEW_START = -1;

		/// <summary>
		/// A null state gives false, since lifted equality with a constant is false. For example,
		/// -7 and -18 give true and -8 gives false. An extension method on int? cannot be called
		/// directly on a plain int expression; cast it to int? first.
		/// </summary>
		public static bool IsLoginFailedOrTooManyAttempts(this int? state)
		{
			return state == LOGIN_FAILED || state == TOO_MANY_LOGIN_ATTEMPTS;
		}

		/// <summary>
		/// True for -8, -7 and -18; false for null and for every other code.
		/// </summary>
		public static bool IsLoginState(this int? state)
		{
			return state == LOGIN || IsLoginFailedOrTooManyAttempts(state);
		}
	}
}
