/*
 * Three-dimensional grid made of inner question view models. It also holds validation messages for
 * each inner question, other-answer texts and layout flags for multi-grid, max-diff, carousel,
 * answer text position and header repetition.
 */
using System.Collections.Generic;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Validation;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels
{
    public class Grid3DViewModel : QuestionWithAnswersViewModel, IMaxDiffViewModel
    {
        /// <summary>
        /// A concrete Dictionary here, while the grid base class uses IDictionary.
        /// </summary>
        public Dictionary<string, string> OtherValues { get; set; }
		public IEnumerable<QuestionWithAnswersViewModel> Questions { get; set; }
		public IEnumerable<InnerQuestionValidationMessage> ValidationMessagesForInnerQuestions { get; set; }

		public bool MultiGrid { get; set; }
		/// <summary>
		/// Boolean flag that is declared next to the IMaxDiffViewModel implementation.
		/// </summary>
		public bool MaxDiff { get; set; }
		public bool Carousel { get; set; }
        public AnswerTextPosition AnswerTextPosition { get; set; }
        public bool BottomHeaders { get; set; }
        public bool RepeatHeaders { get; set; }
        /// <summary>
        /// A plain integer; nothing here limits its range or ties it to RepeatHeaders.
        /// </summary>
        public int RepeatHeadersFrequency { get; set; }
	}
}
