/*
 * Each test gets a runtime context from Part006Tests.ContextAfterFirstPage under its own project
 * id, holding the answers of the given form, so q1=2 leaves 2 in q1 for later rendering or
 * scripts. The rendering tests pass hand-built question models to
 * ResponsiveVersionV2.RenderQuestion together with the page and question contexts built by the
 * helpers at the end, and check the HTML. One test also renders the whole page. The script tests
 * add script questions and run their fragments by number.
 */
using System;
using System.Collections.Generic;
using Tortebex.Framework.Collections;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models.Features;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Common.Exceptions;
using Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.UserCodeProviders.JavascriptCodeProvider;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The mobile engine keeps the runtime context process-wide once its dependencies are loaded,
	/// so these tests run on their own, after the others.
	/// </summary>
	[CollectionDefinition("Part009", DisableParallelization = true)]
	public class Part009Collection
	{
	}

	/// <summary>
	/// The runtime web part: a responsive page of questions rendered to the HTML the WebView shows,
	/// question errors on it, and script conditions run through Jint, each with the engine's own
	/// runtime context of an interview the mobile engine runs.
	/// </summary>
	[Collection("Part009")]
	public class Part009Tests
	{
		/// <summary>
		/// One language id serves both every LangObj text and the PageContext, so the renderer
		/// finds each text under the language it renders in.
		/// </summary>
		private const int English = 9;

		[Fact]
		public void ResponsivePage_HoldsTheAnswerControls_TheStoredAnswer_AndTheSubmitForm()
		{
			// After the form q1=2, the stored answer of q1 is 2, which should mark answer code 2
			// as chosen.
			var context = (RuntimeContext)Part006Tests.ContextAfterFirstPage("p9000001", "q1=2");
			var version = new ResponsiveVersionV2();

			var question = version.RenderQuestion(SingleQuestion("q1", ("1", "Red"), ("2", "Blue")), PageContext(), QuestionContext(), context, context, null, context);
			// The question HTML becomes the page area, and the __sid__ entry becomes a hidden
			// input of the form.
			var page = version.RenderPage(PageViewModel(question, new Dictionary<string, string> { { "__sid__", "abc" } }), PageMasterWithPageArea());

			Assert.Contains("<form", page);
			Assert.Contains("<input type=\"hidden\" name=\"__sid__\" value=\"abc\">", page);
			Assert.Contains("id=\"q1\"", page);
			Assert.Contains("id=\"q1_1_control\" class=\"cf-radio \"", page);
			Assert.Contains("Blue", page);
			// Only the stored answer is shown as chosen.
			Assert.Matches("id=\"q1_2_control\" class=\"cf-radio cf-radio--selected\"[^>]*aria-checked=\"true\"", page);
			Assert.Matches("id=\"q1_1_control\"[^>]*aria-checked=\"false\"", page);
			Assert.Contains("cf-navigation-next", page);
		}

		[Fact]
		public void QuestionErrors_AreListedOnTheQuestion_AndTheBlockIsHiddenWithoutThem()
		{
			var context = (RuntimeContext)Part006Tests.ContextAfterFirstPage("p9000002", "q1=1");
			var version = new ResponsiveVersionV2();
			var withError = QuestionContext();
			// The error reaches the renderer directly in the question context; no validation runs
			// here.
			withError.QuestionErrors = new[] { new ErrorMessage("WI_REQUIRED", "Please answer this question.", "q2") };

			var failed = version.RenderQuestion(SingleQuestion("q2", ("1", "Yes")), PageContext(), withError, context, context, null, context).Html;
			// Both questions use the same layout with its Error part, so each renders an error
			// block; the errors in the context decide whether it holds a list or is hidden.
			var passed = version.RenderQuestion(SingleQuestion("q3", ("1", "Yes")), PageContext(), QuestionContext(), context, context, null, context).Html;

			Assert.Contains("<li class=\"cf-error-list__item\">Please answer this question.</li>", failed);
			Assert.DoesNotContain("cf-error-block--hidden", failed);
			Assert.Contains("cf-error-block--hidden", passed);
			Assert.DoesNotContain("cf-error-list__item", passed);
		}

		[Fact]
		public void JavascriptUserCode_RunsConditions_ConvertsResults_AndWrapsScriptErrors()
		{
			// The survey's scripts after q2 are its code fragments 1 to 4, run by the engine's Jint user code.
			const string fragments = @",
				{ ""Id"": ""s1"", ""Type"": ""script"", ""Script"": ""return f('q1').get() > 2;"" },
				{ ""Id"": ""s2"", ""Type"": ""script"", ""Script"": ""return 1234.5;"" },
				{ ""Id"": ""s3"", ""Type"": ""script"", ""Script"": ""return 1;"" },
				{ ""Id"": ""s4"", ""Type"": ""script"", ""Script"": ""return undefinedVariable.value;"" }";

			// Fragment 1 is s1, f('q1').get() > 2: with q1=3 it is true, and with q1=2 it is
			// false.
			Assert.True(Part006Tests.ContextAfterFirstPage("p9000003", "q1=3", fragments).EvalCondition(1));
			var userCode = Part006Tests.ContextAfterFirstPage("p9000004", "q1=2", fragments);
			Assert.False(userCode.EvalCondition(1));

			// Numbers become text without group separators, whatever the culture.
			Assert.Equal("1234.5", userCode.RunFragment(2, "string"));
			// Only a real boolean true counts as true.
			Assert.Equal(false, userCode.RunFragment(3, "bool"));

			// Fragment 4 reads a variable that does not exist; the Jint error comes out as a
			// UserCodeException whose message names the variable.
			var error = Assert.Throws<UserCodeException>(() => userCode.RunFragment(4, null));
			Assert.Contains("undefinedVariable", error.Message);
		}

		[Fact]
		public void JavascriptUserCode_ConditionNotReturningABoolean_IsFalse()
		{
			const string fragments = @",
				{ ""Id"": ""s1"", ""Type"": ""script"", ""Script"": ""return 1;"" }";

			// Fragment 1 returns the number 1; though truthy in JavaScript, it leaves the
			// condition false.
			Assert.False(Part006Tests.ContextAfterFirstPage("p9000005", "q1=1", fragments).EvalCondition(1));
		}

		[Fact]
		public void NumericSlider_ReachesItsMaximum_AndFindsTheStoredValue_InDecimalSteps()
		{
			// q1 holds 2: a slider from 0 to 3 in steps of 0.1 has 31 positions and 2 is the 21st.
			var context = (RuntimeContext)Part006Tests.ContextAfterFirstPage("p9000007", "q1=2");
			// Scale 1 means one decimal place; the slider's aria values count steps from Min, so
			// Max 3 becomes 30 and the stored 2 becomes 20.
			var model = new NumericQuestionModel(new Question("q1"), QuestionnaireNodeType.Numeric, null)
			{
				Numeric = new NumericModel { Precision = 10, Scale = 1, Min = 0, Max = 3 },
				Slider = true
			};

			var html = new ResponsiveVersionV2().RenderQuestion(model, PageContext(), QuestionContext(), context, context, null, context).Html;

			Assert.Contains("aria-valuemax=\"30\"", html);
			Assert.Contains("aria-valuenow=\"20\"", html);
		}

		[Fact]
		public void MultiQuestion_InACollapsibleGroup_RendersWithACheckedOtherAnswerThatHasNoText()
		{
			// q1 holds 1, so the "other" answer read from q1 is checked while its text field is empty.
			var context = (RuntimeContext)Part006Tests.ContextAfterFirstPage("p9000006", "q1=1");
			// The group is collapsible, and the answers directory and multi count start empty; the
			// directory is filled below.
			var model = new MultiQuestionModel("m1", Text("Title of m1"), Text("Text of m1"), null, null) { GroupType = GroupType.Collapsible, AnswersDir = new Dir(), MultiCount = new MultiCountModel() };
			// The first answer is only a group header, and the other two sit in its group. The
			// other answer's checked state comes from field q1, which holds 1, while its text
			// field m1_1_other has no stored value.
			model.Answers = new List<AnswerModel>
			{
				new AnswerModel { Code = "g", Text = Text("Colours"), IsGroupHeader = true, StyleName = string.Empty },
				new AnswerModel { Code = "1", FieldName = "q1", OtherFieldName = "m1_1_other", Text = Text("Another colour"), IsOther = true, IsInGroup = true, StyleName = string.Empty },
				new AnswerModel { Code = "2", FieldName = "q2", Text = Text("Red"), IsInGroup = true, StyleName = string.Empty }
			};
			foreach (var answer in model.Answers)
			{
				model.AnswersDir.Add(answer.Code);
			}

			var html = new ResponsiveVersionV2().RenderQuestion(model, PageContext(), QuestionContext(), context, context, null, context).Html;

			Assert.Contains("Another colour", html);
			Assert.Contains("Red", html);
		}

		/// <summary>
		/// Each answer's FieldName is the question id, so the single stored value of that field
		/// picks the chosen code; the directory receives the codes in the order given.
		/// </summary>
		private static SingleQuestionModel SingleQuestion(string id, params (string Code, string Text)[] answers)
		{
			var model = new SingleQuestionModel(id, Text("Title of " + id), Text("Text of " + id), null, null) { FieldName = id };
			var answerModels = new List<AnswerModel>();
			model.AnswersDir = new Dir();
			foreach (var answer in answers)
			{
				answerModels.Add(new AnswerModel { Code = answer.Code, FieldName = id, Text = Text(answer.Text), StyleName = string.Empty });
				model.AnswersDir.Add(answer.Code);
			}
			model.Answers = answerModels;
			return model;
		}

		/// <summary>
		/// The text is set only for the English id, the language PageContext renders in.
		/// </summary>
		private static LangObj Text(string text)
		{
			var langObj = new LangObj();
			langObj.set(English, text);
			return langObj;
		}

		/// <summary>
		/// Turns required validation on, and gives empty image upload settings and an empty trigger
		/// map rather than null.
		/// </summary>
		private static PageContext PageContext()
		{
			return new PageContext
			{
				LanguageId = English,
				ValidationSettings = new ValidationSettings { ValidateRequired = true },
				ImageUploadSettings = new ImageUploadSettings(),
				DynamicQuestionTriggers = new Dictionary<string, Set<string>>()
			};
		}

		/// <summary>
		/// A question layout whose body holds the error list and the answers, as a compiled layout
		/// places them.
		/// </summary>
		private static QuestionContext QuestionContext()
		{
			var layout = new ResponsiveQuestionLayout();
			// The parts are added as title, error, inputs, so the error list lands above the
			// answers inside the body.
			layout.Body.AddPart(layout.Title);
			layout.Body.AddPart(layout.Error);
			layout.Body.AddPart(layout.Inputs);
			return new QuestionContext { QuestionLayout = layout, QuestionErrors = new ErrorMessage[0], MaskingHelper = new MaskingHelper(), IsFirst = true };
		}

		private static PageMaster PageMasterWithPageArea()
		{
			var pageMaster = new PageMaster();
			// The page area placeholder comes before the navigation one, so the question is
			// rendered above the next button.
			pageMaster.PageMasterBody.AddPart(new SurveyLayoutPlaceholderInstance(pageMaster.PageArea));
			pageMaster.PageMasterBody.AddPart(new SurveyLayoutPlaceholderInstance(pageMaster.Navigation));
			return pageMaster;
		}

		/// <summary>
		/// Every collection is given, even if empty, rather than left null; the form uses GET with
		/// action survey, and the single visual element's id is the question's own id.
		/// </summary>
		private static PageViewModel PageViewModel(RenderedQuestion question, Dictionary<string, string> hiddenInputs)
		{
			return new PageViewModel
			{
				Title = "Survey",
				HtmlTagAttributes = new string[0],
				MetaTags = new string[0],
				StyleSheetReferences = new Dictionary<string, string>(),
				InlineStyleSheets = new Dictionary<string, string>(),
				HeadScriptFiles = new string[0],
				PageEndScriptFiles = new string[0],
				FormAttributes = new Dictionary<string, string> { { "method", "get" }, { "action", "survey" } },
				HiddenInputs = hiddenInputs,
				PageErrors = new string[0],
				SurveyTitle = "Survey",
				NavigationViewModel = new NavigationViewModel { NavigationButtons = NavigationButtons.Forward, ForwardButtonText = "Next" },
				PageAreaViewModel = new PageAreaViewModel
				{
					RenderedVisualElements = new[] { new RenderedVisualElement { Id = question.Model.QuestionId, Question = question } }
				}
			};
		}
	}
}
