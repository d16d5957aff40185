/*
 * Builds the view model for a searchable single-choice question in the same paged way as the
 * multi-choice version. It takes a first page of 10 answers from the searchable list and merges it
 * with the exclusive, other, locked and selected answers into Answers by code. It differs in how a
 * selection is recognised and in turning Answers into an array.
 */
using System.Linq;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders.Answers;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders
{
	public class SearchableSingleViewModelBuilder : SingleViewModelBuilderBase<SearchableSingleViewModel>
	{
		private readonly ISearchableAnswerListProvider _searchableAnswerListProvider;
		private readonly AnswerViewModelBuilder _answerBuilder;

		public SearchableSingleViewModelBuilder(
			SingleQuestionModel model,
			PageContext pageContext,
			QuestionContext questionContext,
			IResponseReader responseReader,
			IResourceMessageReader resourceReader,
			ISearchableAnswerListProvider searchableAnswerListProvider)
			: base(model, pageContext, questionContext, responseReader, resourceReader)
		{
			_searchableAnswerListProvider = searchableAnswerListProvider;
			_answerBuilder = new AnswerViewModelBuilder(ResponseReader, PageContext.LanguageId, false);
		}

		protected override void BuildNodeType()
		{
			ViewModel.NodeType = "SearchableSingle";
		}

		protected override void BuildAnswers()
		{
			var searchableAnswerList = _searchableAnswerListProvider.GetSearchableAnswerList(Model, PageContext.LanguageId);
			// One answer beyond the page size of 10 is requested only to detect a further page;
			// when 11 come back, the last one is dropped below.
			var provided = searchableAnswerList.Search(string.Empty, 0, 11).ToArray();
			var answerComparer = new InlineComparer<AnswerViewModel>((a1, a2) => a1.Code == a2.Code, a => a.Code.GetHashCode());

			ViewModel.AnswersPerPage = 10;
			ViewModel.HasMoreAnswers = provided.Length > 10;
			ViewModel.FilteredAnswers = (ViewModel.HasMoreAnswers ? provided.Take(provided.Length - 1) : provided).Select(BuildAnswer).ToArray();
			ViewModel.ExclusiveAnswers = searchableAnswerList.ExclusiveAnswers.Select(BuildAnswer).ToArray();
			ViewModel.OtherAnswers = searchableAnswerList.OtherAnswers.Select(BuildAnswer).ToArray();
			// An answer is selected when the value stored under its field equals its own code; for
			// example, a stored "4" selects the answer with code "4".
			ViewModel.SelectedAnswers = searchableAnswerList.FilterAnswers(answer => answer.Code == ResponseReader.GetDisplayValue(answer.FieldName)).Select(BuildAnswer).ToArray();
			ViewModel.LockedAnswers = searchableAnswerList.LockedAnswers.Select(BuildAnswer).ToArray();
			// Merging with a code comparer keeps the first copy of each code, so an answer on the
			// first page that is also selected appears once.
			ViewModel.Answers = ViewModel.FilteredAnswers
				.Union(ViewModel.LockedAnswers, answerComparer)
				.Union(ViewModel.OtherAnswers, answerComparer)
				.Union(ViewModel.ExclusiveAnswers, answerComparer)
				.Union(ViewModel.SelectedAnswers, answerComparer)
				.ToArray();
		}

		/// <summary>
		/// Each answer goes through the shared answer builder created in the constructor, tagged
		/// with the current question id.
		/// </summary>
		private AnswerViewModel BuildAnswer(AnswerModel answer)
		{
			return _answerBuilder.Build(ViewModel.QuestionId, answer, null);
		}
	}
}
