using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel;
using Lormenia.SurveyEngine.Mobile.API;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.ModelRendererValidation;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Progress;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;
using Xunit;
using VisualQuestion = Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements.Question;

namespace Tests
{
	/// <summary>
	/// The survey engine runtime: the checks the model renderer puts on each question of a page,
	/// which the page applies before an answer is sent (an empty required answer, a too long text,
	/// a number out of range, too few or too many answers), the error messages a rejected answer
	/// puts on the page, the progress kept across nested call blocks, and the order in which
	/// answers and loop iterations are shown.
	/// </summary>
	public class Part008Tests
	{
		private static readonly Dictionary<string, string> Texts = new Dictionary<string, string>
		{
			{ "WI_OPEN_REQUIRED_11", "Please answer." },
			{ "WI_TOO_LONG_11", "At most ^MAX_SIZE^ characters." },
			{ "WI_NUMERIC_ERROR_11", "Not a number." },
			{ "WI_RANGE_ERROR_11", "Out of range." },
			{ "WI_CTRL_ITEMS_SELECTED_MINMAX", "Choose ^MIN_ITEMS^ to ^MAX_ITEMS^." },
		};

		private static string Text(string key)
		{
			return Texts.ContainsKey(key) ? Texts[key] : key;
		}

		private static List<ValidationRule> Rules(Question question)
		{
			return question.Validations.Select(v => v.Rule).ToList();
		}

		[Fact]
		public void RequiredOpenQuestionRejectsAnEmptyAnswerAndLimitsItsLength()
		{
			var question = new OpenQuestion { QuestionId = "q1", QuestionType = QuestionType.Open, Required = true, MaxLength = 20 };

			ValidationProviderBase.CreateValidations(question, Text);
			// Building the checks again replaces them instead of adding a second set.
			ValidationProviderBase.CreateValidations(question, Text);

			Assert.Equal(new List<ValidationRule> { ValidationRule.Required, ValidationRule.MaxLength }, Rules(question));
			Assert.Equal("Please answer.", question.Validations[0].Message);
			Assert.Equal("At most 20 characters.", question.Validations[1].Message);

			var optional = new OpenQuestion { QuestionId = "q2", QuestionType = QuestionType.Open };
			ValidationProviderBase.CreateValidations(optional, Text);
			Assert.Empty(optional.Validations);
		}

		[Fact]
		public void NumericAndMultiQuestionsGetTheirLimitChecks()
		{
			var numeric = new NumericQuestion { QuestionId = "age", QuestionType = QuestionType.Numeric, Required = true, LowerLimit = 18, UpperLimit = 99 };
			ValidationProviderBase.CreateValidations(numeric, Text);
			Assert.Equal(new List<ValidationRule> { ValidationRule.Required, ValidationRule.Numeric, ValidationRule.MaxValue, ValidationRule.MinValue }, Rules(numeric));

			// With both a minimum and a maximum count one range check stands for both.
			var multi = new MultiQuestion { QuestionId = "brands", QuestionType = QuestionType.MultipleChoice, MultiItemsSelectedMin = 2, MultiItemsSelectedMax = 3 };
			ValidationProviderBase.CreateValidations(multi, Text);
			Assert.Contains(multi.Validations, v => v.Rule == ValidationRule.MultiItemsSelectedRange && v.Message == "Choose 2 to 3.");
			Assert.DoesNotContain(multi.Validations, v => v.Rule == ValidationRule.MultiItemsSelectedMin || v.Rule == ValidationRule.MultiItemsSelectedMax);
		}

		[Fact]
		public void CallBlockProgressIsRestoredInReverseOrderWhateverTheDeviceCulture()
		{
			var culture = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				var progress = new CallBlockProgressManager(null);
				progress.PushProgressFraction(0.25);
				progress.PushProgressFraction(0.5);

				// The stack travels in the page form, so it is written with '.' on any device.
				Assert.Equal("0.5;0.25;", progress.ProgressStack);
				var restored = new CallBlockProgressManager(progress.ProgressStack);
				Assert.Equal(0.5, restored.PopProgressFraction());
				Assert.Equal(0.25, restored.PopProgressFraction());
				Assert.Null(restored.PopProgressFraction());
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = culture;
			}
		}
		[Fact]
		public void ABlockWithoutAProgressFractionLeavesItsCallersFractionWhenItReturns()
		{
			const string projectId = "p8000002";
			var handler = SurveyJobsTests.OpenSurvey(projectId, @"{
				""Questions"": [
					{ ""Id"": ""q1"", ""Type"": ""open"", ""Title"": ""Name?"" },
					{ ""Id"": ""s1"", ""Type"": ""script"", ""Script"": ""var calls = 1;"" },
					{ ""Id"": ""q2"", ""Type"": ""open"", ""Title"": ""Town?"" },
					{ ""Id"": ""q3"", ""Type"": ""open"", ""Title"": ""Age?"" }
				]
			}", out _);
			// In place of s1, block A is called with a quarter of the survey done before it; A calls
			// block B, which has no fraction and no pages and returns to q2's page (the state after s1's).
			var file = Path.Combine(SurveyEnginePathProvider.Current.GetProjectPath(projectId), "SurveyPackage.bin");
			var package = new SurveyPackageDeserializer().DeserializeSurveyPackage(file);
			var fsm = package.FSM;
			fsm.States.SetStateCounter(fsm.States.Keys.Cast<int>().Max());
			var script = fsm.States.Values.Cast<FSM_State>().Single(state => state.Actions.Count > 0 && state.Actions[0] is FSM_Script);
			var q2 = fsm.States[script.Id + 1];
			var blockA = new FSM_Section(fsm, TraverseOrderType.INORDER) { Name = "A" };
			var blockB = new FSM_Section(fsm, TraverseOrderType.INORDER) { Name = "B" };
			var callB = new FSM_State();
			callB.Actions.Add(new FSM_CallBlock("B", q2, ProcedureBlockType.Normal));
			fsm.AddState(callB);
			blockA.AddState(callB);
			blockB.FwdExitState.Actions.Add(new FSM_ProcRet());
			fsm.Sections.Add(blockA);
			fsm.Sections.Add(blockB);
			script.Actions.Clear();
			script.Actions.Add(new FSM_CallBlock("A", q2, ProcedureBlockType.Normal) { ProgressFraction = 0.25 });
			using (var stream = File.Create(file))
			{
				new BinaryFormatter { SurrogateSelector = new SurveyPackageSerializationSurrogate().GetSurrogateSelector() }.Serialize(stream, package);
			}

			string page = null;
			handler.SurveyPageReady += (html, navigation) => page = html;
			handler.RenderFirstPage(Tortebex.Lormenia.LormeniaConstants.SurveyPageRenderingMode.Desktop);
			handler.ProcessUrl(SurveyJobsTests.Submit(projectId, page, "q1=Ann&__fwd=1"));

			// Back in A, q2's two thirds count from A's quarter.
			Assert.Contains("\"questionId\":\"q2\"", page);
			Assert.Contains("\"progress\":92,", page);
		}
			[Fact]
		public void ShuffledOrdersKeepAnchoredItemsInPlaceAndRepeatForTheSameSeed()
		{
			var items = new ArrayList { "A", "B", "C", "D" };
			// "D" (say "None of these") is anchored at the end, "A" at the start.
			var lastAnchored = new ArrayList { 3 };
			var firstAnchored = new ArrayList { 0 };

			Assert.Equal(new ArrayList { "B", "C", "A", "D" }, new Shuffler(1).Rotate(items, lastAnchored));
			Assert.Equal(new ArrayList { "A", "D", "C", "B" }, new Shuffler(1).Flip(items, firstAnchored));
			Assert.Equal(items, new Shuffler(2).Flip(items, firstAnchored));

			var randomized = new Shuffler(42).Randomize(items, lastAnchored);
			// The respondent's seed gives the same order on every page request.
			Assert.Equal(randomized, new Shuffler(42).Randomize(items, lastAnchored));
			Assert.Equal("D", randomized[3]);
			Assert.Equal(new[] { "A", "B", "C", "D" }, randomized.Cast<string>().OrderBy(x => x).ToArray());
		}
		[Fact]
		public void ADateQuestionOnAHungarianPageShowsYearMonthAndDayInThatOrder()
		{
			// Hungarian dates are written "2024. 03. 15.", with ". " between the parts.
			var date = new DateQuestion { QuestionId = "q7", QuestionType = QuestionType.Date, Key = "q7" };
			var html = new StringWriter();
			date.Render(new IndentedTextWriter(html), new Page { Culture = "hu-HU" });

			var page = html.ToString();
			Assert.True(page.IndexOf("q7_year") < page.IndexOf("q7_month") && page.IndexOf("q7_month") < page.IndexOf("q7_day"));
		}
		[Fact]
		public void AnswerLabelsWithTheSameOrderIndexKeepTheOrderTheyWereAddedIn()
		{
			// An error message names exclusive answers in the order of their fields; answers with the same index keep the order they came in.
			var labels = new OrderedList();
			labels.InsertElement("Don't know", 2);
			labels.InsertElement("None", 1);
			labels.InsertElement("Refused", 2);
			labels.InsertElement("Other", 2);

			Assert.Equal(new ArrayList { "None", "Don't know", "Refused", "Other" }, labels.Data());
		}
			[Fact]
		public void RejectedAnswerErrorsReachThePageAndAResubmitReplacesThem()
		{
			const int english = 9;
			var errorManager = new ErrorManager(null, false);
			var question = new VisualQuestion("q1");

			errorManager.SetQuestionErrorMessage(question, "q1", english, "Please answer.", "WI_OPEN_REQUIRED_11");
			errorManager.AppendQuestionErrorMessage(question, "q1", english, "At most 20 characters.", "WI_TOO_LONG_11");
			var errors = ModelRendererMetaDataProvider.CreateErrors(errorManager.GetQuestionErrorMessageDictionary(question).GetErrorMessages(english));
			Assert.Equal(new[] { "Please answer.", "At most 20 characters." }, errors.SelectMany(e => e.Messages).ToArray());
			Assert.All(errors, e => Assert.Equal("q1", e.QuestionId));

			// The next submit of the page sets its own error, which replaces the earlier ones.
			errorManager.SetQuestionErrorMessage(question, "q1", english, "Not a number.", "WI_NUMERIC_ERROR_11");
			errors = ModelRendererMetaDataProvider.CreateErrors(errorManager.GetQuestionErrorMessageDictionary(question).GetErrorMessages(english));
			Assert.Equal(new[] { "Not a number." }, errors.SelectMany(e => e.Messages).ToArray());

			// A question without errors, or in another language, puts no error list on the page.
			Assert.Null(ModelRendererMetaDataProvider.CreateErrors(errorManager.GetQuestionErrorMessageDictionary(question).GetErrorMessages(english + 1)));
			errorManager.ClearQuestionErrorMessage(question);
			Assert.Null(ModelRendererMetaDataProvider.CreateErrors(errorManager.GetQuestionErrorMessageDictionary(question).GetErrorMessages(english)));
		}
		[Fact]
		public void AnInterviewErrorIsReportedWhenTheFormDataHoldsBraces()
		{
			const string projectId = "p8000001";
			var handler = SurveyJobsTests.OpenSurvey(projectId, @"{
				""Questions"": [
					{ ""Id"": ""q1"", ""Type"": ""open"", ""Title"": ""Your favourite smiley?"" },
					{ ""Id"": ""s1"", ""Type"": ""script"", ""Script"": ""noSuchFunction();"" },
					{ ""Id"": ""q2"", ""Type"": ""open"", ""Title"": ""Why?"" }
				]
			}", out _);
			// The database the engine keeps its bug reports in, made as the app makes it for a server.
			new Lormenia.SurveyEngine.Mobile.Data.SurveyEngineDatabaseManager().CreateSurveyEngineDatabase();
			string page = null;
			Lormenia.SurveyEngine.Mobile.InterviewEndReason? end = null;
			handler.SurveyPageReady += (html, navigation) => page = html;
			handler.InterviewEnd += reason => end = reason;
			handler.RenderFirstPage(Tortebex.Lormenia.LormeniaConstants.SurveyPageRenderingMode.Desktop);

			// The script's error ends the interview; its bug report lists the form data, here an answer with braces.
			handler.ProcessUrl(SurveyJobsTests.Submit(projectId, page, "q1=" + System.Uri.EscapeDataString("{:-)}") + "&__fwd=1"));
			Assert.Equal(Lormenia.SurveyEngine.Mobile.InterviewEndReason.InternalError, end);
			var report = Assert.Single(new Lormenia.SurveyEngine.Mobile.Data.BugReportDataManager().GetPackedBugReports());
			Assert.Contains("{:-)}", Lormenia.SurveyEngine.Mobile.Data.BugReportDataManager.UnPackBugReport(report.RawContent).Details);
		}
	}
}
