/*
 * The template for rendering one question. Through the base class, the constructor creates one
 * body entry element and eight placeholder definitions: title, name, text, instruction, inputs,
 * number, id and error. Read-only properties then return these by their constant keys. The class
 * also carries a question style name, a startup script, and a wrapper tag name that defaults to
 * "div".
 */
using System;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts
{
	[Serializable]
	public class QuestionLayout : SubstitutionBase, IStartupScript
	{
		#region Fields

		/// <summary>
		/// Shares the "body" key string with PageMaster. There is no clash, because each instance
		/// keeps its own hashtables.
		/// </summary>
		private const string ElementTagQuestionLayoutBody = "body";

		private const string SubstitutionTagTitle = "FTITLE";
		private const string SubstitutionTagName = "FNAME";
		private const string SubstitutionTagText = "FTEXT";
		private const string SubstitutionTagInstruction = "FCOMMENT";
		private const string SubstitutionTagInputs = "INPUTS";
		private const string SubstitutionTagNumber = "QNUM";
		private const string SubstitutionTagId = "QID";
		private const string SubstitutionTagError = "QERROR";

		private static readonly string[] EntryElementNames = new string[] {ElementTagQuestionLayoutBody};

		/// <summary>
		/// Every placeholder constant must be listed here, or its property returns null.
		/// </summary>
		private static readonly string[] SubstituteEntryNames = new string[]
			{
				SubstitutionTagTitle, SubstitutionTagName, SubstitutionTagText,
				SubstitutionTagInstruction, SubstitutionTagInputs, SubstitutionTagNumber, SubstitutionTagId, SubstitutionTagError
			};

		private string questionStyleName;

		private XlatStr _startupScript;

		#endregion

		#region Constructors

		public QuestionLayout()
		{
			InitElements(EntryElementNames, SubstituteEntryNames);
		}

		#endregion

		#region Properties

		public SurveyLayoutElement Body => GetEntryElement(ElementTagQuestionLayoutBody);

		public SurveyLayoutPlaceholderDefinition Title => GetSubstitutionElement(SubstitutionTagTitle);

		public SurveyLayoutPlaceholderDefinition Name => GetSubstitutionElement(SubstitutionTagName);

		public SurveyLayoutPlaceholderDefinition Text => GetSubstitutionElement(SubstitutionTagText);

		public SurveyLayoutPlaceholderDefinition Instruction => GetSubstitutionElement(SubstitutionTagInstruction);

		public SurveyLayoutPlaceholderDefinition Inputs => GetSubstitutionElement(SubstitutionTagInputs);

		public SurveyLayoutPlaceholderDefinition Number => GetSubstitutionElement(SubstitutionTagNumber);

        /// <summary>
        /// Defaults to "div" when never set. The initializer runs before the constructor body, so
        /// subclasses see the default too.
        /// </summary>
        public string TagName { get; set; } = "div";

        public SurveyLayoutPlaceholderDefinition Id => GetSubstitutionElement(SubstitutionTagId);

		public SurveyLayoutPlaceholderDefinition Error => GetSubstitutionElement(SubstitutionTagError);

		public string QuestionStyleName
		{
			get => questionStyleName;
            set => questionStyleName = value;
        }

		public XlatStr StartupScript
		{
			get => _startupScript;
            set => _startupScript = value;
        }

        #endregion
	}
}
