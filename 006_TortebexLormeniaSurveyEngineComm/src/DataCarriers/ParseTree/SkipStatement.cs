/*
 * Parse-tree node for a skip condition, with the source question id, precode and expected answer
 * fixed at construction. The skip-to-end and skip-to-page subclasses inherit Traverse, so
 * converters receive all three kinds through SkipAction.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree
{

    [Serializable]
	public class SkipStatement: BlockStatement, IConvertable
	{
		public SkipStatement(string sourceQuestionId, string sourcePrecode, string expectedAnswer)
		{
            this.sourceQuestionId = sourceQuestionId;
            this.sourcePrecode = sourcePrecode;
            this.expectedAnswer = expectedAnswer;
		}

		public string SourceQuestionId => sourceQuestionId;

        public string SourcePrecode => sourcePrecode;

        public string ExpectedAnswer => expectedAnswer;

        object IConvertable.ScratchBuf { get { return scratchBuf; } set { scratchBuf = value; } }

		void IConvertable.Traverse(IParseTreeConverter converter) => converter.SkipAction(this);

        /// <summary>
        /// Protected fields with no setters, so only this class and its subclasses can change them.
        /// </summary>
        protected string sourceQuestionId;
        protected string sourcePrecode;
        protected string expectedAnswer;
    }
}
