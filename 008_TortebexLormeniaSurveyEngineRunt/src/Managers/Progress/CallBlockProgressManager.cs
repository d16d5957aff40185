using System.Diagnostics;
using System.Globalization;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Progress
{
	/// <summary>
	/// Manages progress in nested blocks
	/// </summary>
	public class CallBlockProgressManager
	{
		/// <summary>
		/// Stack kept as text, newest first, each value followed by ';', for example "0.3;0.1;".
		/// </summary>
		private string progressFractionStack;

		/// <summary>
		/// Initializes a new instance of the <see cref="CallBlockProgressManager"/> class.
		/// </summary>
		/// <param name="progressStack">The progress stack.</param>
		public CallBlockProgressManager(string progressStack) => progressFractionStack = progressStack;
		/// <summary>
		/// Pushes the progress fraction.
		/// </summary>
		/// <param name="progressFraction">The progress fraction.</param>
		public void PushProgressFraction(double progressFraction)
		{
			// Invariant culture keeps '.' as the decimal mark, so ';' stays the only separator.
			progressFractionStack = progressFraction.ToString(CultureInfo.InvariantCulture) + ";" + progressFractionStack;
		}

		/// <summary>
		/// Pops the progress fraction.
		/// </summary>
		public double? PopProgressFraction() => GetProgressFraction(true);

		public string ProgressStack
		{
			[DebuggerStepThrough]
			get => progressFractionStack;
		}

		/// <summary>
		/// Gets the progress fraction.
		/// </summary>
		internal double ProgressFraction => GetProgressFraction(false).GetValueOrDefault();

		/// <summary>
		/// Determines if this instance has progress.
		/// </summary>
		internal bool HasProgress => GetProgressFraction(false).HasValue;

		/// <summary>
		/// Gets the progress fraction from the document.
		/// </summary>
		private double? GetProgressFraction(bool removeFromStack)
		{
			if (progressFractionStack == null)
				return null;

			// Delimiter can't be a member of this collection
			int i = progressFractionStack.IndexOf(';');
			// An empty or null stack, or one with no leading value before ';', gives null rather
			// than throwing.
			if (i > 0)
			{
				var progressFraction = double.Parse(progressFractionStack.Substring(0, i), CultureInfo.InvariantCulture);
				if (removeFromStack)
				{
					// Pop drops the top value and its delimiter, leaving the rest of the stack as
					// text.
					progressFractionStack = progressFractionStack.Substring(i + 1);
				}
				return progressFraction;
			}

			return null;
		}
	}
}
