namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common
{
	/// <summary>
	/// Program executes loop traverses in this order
	/// </summary>
	public class _TraverseOrders
	{
		/// <summary>
		/// without any intervention. Loop counter variables are in loop order
		/// </summary>
		public const int INORDER=0;

		/// <summary>
		/// Each loop has a local cycle array of ordering numbers, element effectivultera enabled is set from this array
		/// </summary>
		public const int RANDOMIZED=1;

		/// <summary>
		/// Values are plain ints, not an enum; stored or compared numbers must stay 0, 1 and 2.
		/// </summary>
		public const int ROTATED=2;
	}
}
