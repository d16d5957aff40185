/*
 * Shared storage for layout templates: two hashtables map names to entry elements and to
 * placeholder definitions. The subclasses shown call InitElements from their constructors and then
 * look items up by those same names. A name that was never initialised gives null, because
 * Hashtable returns null for a missing key.
 */
using System.Collections;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts
{
	[System.Serializable]
	public abstract class SubstitutionBase
	{
		#region Fields

		private Hashtable entryElements = new Hashtable();
		private Hashtable substitutionElements = new Hashtable();

		#endregion

		#region Methods

		protected SurveyLayoutElement GetEntryElement(string name)
		{
			return (SurveyLayoutElement) entryElements[name];
		}

		public SurveyLayoutPlaceholderDefinition GetSubstitutionElement(string name)
		{
			return (SurveyLayoutPlaceholderDefinition) substitutionElements[name];
		}

		/// <summary>
		/// Uses indexer assignment, so a name listed twice replaces the first object with a fresh
		/// one instead of throwing.
		/// </summary>
		protected void InitElements(string[] entryElementNames, string[] substituteEntryNames)
		{
			// Create entry elements
			foreach (var entryElementName in entryElementNames)
			{
				entryElements[entryElementName] = new SurveyLayoutElement();
			}

			// Create substitution elements
			foreach (var substitutionName in substituteEntryNames)
			{
				substitutionElements[substitutionName] = new SurveyLayoutPlaceholderDefinition();
			}
		}

		#endregion
	}
}
