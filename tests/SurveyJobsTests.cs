using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Lormenia.SurveyEngine.Mobile;
using Lormenia.SurveyEngine.Mobile.API;
using Lormenia.SurveyEngine.Mobile.Data;
using Lormenia.SurveyEngine.Mobile.Data.Model;
using Lormenia.SurveyEngine.Mobile.Handlers;
using Lormenia.SurveyEngine.Platform.Android;
using Newtonsoft.Json;
using SurveyServer;
using Tortebex.Lormenia;
using Tortebex.Lormenia.SurveyEngine.Common;
using Xunit;
using SurveyExecutionMode = Tortebex.Lormenia.LormeniaConstants.SurveyExecutionMode;
using SurveyPageRenderingMode = Tortebex.Lormenia.LormeniaConstants.SurveyPageRenderingMode;

namespace Tests
{
	/// <summary>
	/// A survey taken page by page through the mobile engine's SurveyPageHandler,
	/// over a package the server stand-in builds from a questionnaire file, as the app's WebView
	/// submits the page's GET form.
	/// </summary>
	public class SurveyJobsTests
	{
		/// <summary>
		/// A surveys folder with the resource files the app downloads beside the projects and the
		/// package of the questionnaire in the project's folder, both as the server stand-in builds
		/// them, and a new respondent.
		/// </summary>
		internal static SurveyPageHandler OpenSurvey(string projectId, string questionnaireJson, out Respondent respondent)
		{
			var pathProvider = new SurveyEnginePathProvider(Path.Combine(Path.GetTempPath(), "surveyjobs_" + Guid.NewGuid().ToString("N")), "assets");
			SurveyEnginePathProvider.SetCurrentPathProvider(pathProvider);
			var projectPath = pathProvider.GetProjectPath(projectId);
			Directory.CreateDirectory(projectPath);
			var questionnaireFile = Path.Combine(projectPath, projectId + ".json");
			File.WriteAllText(questionnaireFile, questionnaireJson);
			var builder = new SurveyPackageBuilder(Questionnaire.Load(questionnaireFile));
			foreach (var file in builder.Build())
			{
				File.WriteAllBytes(Path.Combine(projectPath, file.Key), file.Value);
			}

			foreach (var file in ResourceFilesBuilder.Build())
			{
				File.WriteAllBytes(Path.Combine(pathProvider.SurveysRoot, file.Key), file.Value);
			}
			// The app ships the script wrappers of its engine and deploys them beside the downloaded files.
			File.Copy(Path.Combine(SyncJobsTests.RepositoryRoot(), "010_CoreLibrary", "Assets", "StandardCodeWrappers.js"), Path.Combine(pathProvider.SurveysRoot, "StandardCodeWrappers.js"), true);

			// The engine's texts are read once per process, from the surveys folder of the time.
			ResourceCache.Clear();

			new DatabaseManager(pathProvider).CreateProjectDatabase(projectId);
			// The quotas and their counts are kept in the project's database, where the mobile quota
			// provider reads them; the app has no download that puts them there.
			foreach (var quota in builder.CreateQuotas())
			{
				new QuotaDataManager(pathProvider).SaveQuota(projectId, quota);
			}

			SurveyEngineInitializer.Initialize(TimeSpan.FromMinutes(5), SurveyChannels.Mobile);
			return NextRespondent(projectId, out respondent);
		}

		/// <summary>
		/// A new respondent of the survey opened last, in a new interview.
		/// </summary>
		private static SurveyPageHandler NextRespondent(string projectId, out Respondent respondent)
		{
			// As the app's survey screen does, so that no answers of the one before are carried over.
			new SurveyEngineCacheManager().ClearResponsesCache();
			respondent = new RespondentDataManager(SurveyEnginePathProvider.Current).InsertRespondent(projectId, Respondent.CreateMultiCompletion(JsonConvert.SerializeObject(new List<string>())));
			var parameters = new SurveyEngineWebViewParameters(projectId, -1, -1, SurveyExecutionMode.Capi, 1, respondent, RespondentStatus.NotStarted);
			return new SurveyPageHandler(parameters, null);
		}

		/// <summary>
		/// The URL the WebView loads when the page's GET form is submitted: its hidden fields, then
		/// the answers and the button pressed.
		/// </summary>
		internal static string Submit(string projectId, string html, string answersAndButton)
		{
			var fields = Regex.Matches(html, "<input type=\"hidden\" name=\"([^\"]*)\" value=\"([^\"]*)\">")
				.Select(m => Uri.EscapeDataString(m.Groups[1].Value) + "=" + Uri.EscapeDataString(WebUtility.HtmlDecode(m.Groups[2].Value)));
			return "file:///wix/" + projectId + ".aspx?" + string.Join("&", fields) + "&" + answersAndButton;
		}

		private static string QuestionOf(string html)
		{
			return Regex.Match(html, "\"questionId\":\"([^\"]*)\"").Groups[1].Value;
		}

		private static int ProgressOf(string html)
		{
			return int.Parse(Regex.Match(html, "\"progress\":(\\d+)").Groups[1].Value);
		}

		[Fact]
		public void TakeSurvey_RequiredError_Forward_Back_AndEnd_StoreTheRespondentAndAnswers()
		{
			const string projectId = "p3000001";
			var handler = OpenSurvey(projectId, @"{
				""SurveyInfo"": { ""SurveyName"": ""Phones"", ""LanguageId"": 9 },
				""Questions"": [
					{ ""Id"": ""q1"", ""Type"": ""single"", ""Title"": ""Do you own a smartphone?"", ""Answers"": [ ""Yes"", ""No"" ], ""Required"": true },
					{ ""Id"": ""q2"", ""Type"": ""open"", ""Title"": ""What do you like about it?"" }
				]
			}", out var respondent);
			string page = null;
			InterviewEndReason? end = null;
			string script = null;
			handler.SurveyPageReady += (html, navigation) => page = html;
			handler.InterviewEnd += reason => end = reason;
			handler.JavascripCallback += js => script = js;

			handler.RenderFirstPage(SurveyPageRenderingMode.Desktop);
			Assert.Equal("q1", QuestionOf(page));
			Assert.Contains("Do you own a smartphone?", page);
			Assert.DoesNotContain("cf-navigation-back", page);

			Assert.True(handler.ProcessUrl(Submit(projectId, page, "__fwd=1")));
			Assert.Equal("q1", QuestionOf(page));
			Assert.Contains("\"errorMessages\":[\"Please answer this question.\"]", page);

			Assert.True(handler.ProcessUrl(Submit(projectId, page, "q1=2&__fwd=1")));
			Assert.Equal("q2", QuestionOf(page));
			Assert.Contains("cf-navigation-back", page);

			// The back button calls the page's script, which submits the form with __bck.
			handler.NavigateBack();
			Assert.Equal("__NavigateBack()", script);
			Assert.True(handler.ProcessUrl(Submit(projectId, page, "q2=Camera&__bck=1")));
			Assert.Equal("q1", QuestionOf(page));
			Assert.Contains("\"value\":\"2\"", page);

			Assert.True(handler.ProcessUrl(Submit(projectId, page, "q1=1&__fwd=1")));
			Assert.True(handler.ProcessUrl(Submit(projectId, page, "q2=The%20camera&__fwd=1")));
			Assert.Equal(InterviewEndReason.Normal, end);

			var answers = new ResponseSetDataManager().GetResponseTable(projectId, respondent.RespondentId);
			Assert.Equal("1", answers["q1_0"]);
			Assert.Equal("The camera", answers["q2_0"]);
			Assert.Equal("complete", new ResponseSetDataManager().GetResponseControlTable(projectId, respondent.RespondentId)["status"]);
		}

		[Fact]
		public void ConditionsSkipQuestions_AndTheProgressBarFollowsThePageShown()
		{
			const string projectId = "p4000001";
			var handler = OpenSurvey(projectId, @"{
				""Questions"": [
					{ ""Id"": ""q1"", ""Type"": ""single"", ""Title"": ""Own a phone?"", ""Answers"": [ ""Yes"", ""No"" ] },
					{ ""Id"": ""q2"", ""Type"": ""multi"", ""Title"": ""Apps?"", ""Answers"": [ ""Mail"", ""Maps"" ], ""Condition"": ""q1 = 1"" },
					{ ""Id"": ""q3"", ""Type"": ""open"", ""Title"": ""Why?"", ""Condition"": ""q2 = 2"" },
					{ ""Id"": ""q4"", ""Type"": ""open"", ""Title"": ""Anything else?"" }
				]
			}", out _);
			string page = null;
			handler.SurveyPageReady += (html, navigation) => page = html;
			handler.RenderFirstPage(SurveyPageRenderingMode.Desktop);
			Assert.Contains("\"progress\":25,", page);

			// q2 asks for q1 = 1, q3 for answer 2 of q2.
			handler.ProcessUrl(Submit(projectId, page, "q1=2&__fwd=1"));
			Assert.Equal("q4", QuestionOf(page));
			Assert.Contains("\"progress\":100,", page);
			handler.ProcessUrl(Submit(projectId, page, "__bck=1"));
			Assert.Equal("q1", QuestionOf(page));
			handler.ProcessUrl(Submit(projectId, page, "q1=1&__fwd=1"));
			Assert.Equal("q2", QuestionOf(page));
			Assert.Contains("\"progress\":50,", page);
			handler.ProcessUrl(Submit(projectId, page, "q2_2=1&__fwd=1"));
			Assert.Equal("q3", QuestionOf(page));
		}

		[Fact]
		public void NumericCheck_RejectsANonNumber_AndAScriptSetsAnAnswerFromTheNumber()
		{
			const string projectId = "p4000002";
			var handler = OpenSurvey(projectId, @"{
				""Questions"": [
					{ ""Id"": ""q1"", ""Type"": ""numeric"", ""Title"": ""Hours a day?"" },
					{ ""Id"": ""s1"", ""Type"": ""script"", ""Script"": ""f('q2').set('About ' + (f('q1').get() * 7) + ' hours a week');"" },
					{ ""Id"": ""q2"", ""Type"": ""open"", ""Title"": ""Is this right?"" }
				]
			}", out var respondent);
			string page = null;
			handler.SurveyPageReady += (html, navigation) => page = html;
			handler.RenderFirstPage(SurveyPageRenderingMode.Desktop);

			handler.ProcessUrl(Submit(projectId, page, "q1=three&__fwd=1"));
			Assert.Equal("q1", QuestionOf(page));
			Assert.Contains("\"errorMessages\":[\"Please enter a number.\"]", page);

			// s1 sets q2 from q1 on the way.
			handler.ProcessUrl(Submit(projectId, page, "q1=3&__fwd=1"));
			Assert.Equal("q2", QuestionOf(page));
			Assert.Contains("\"value\":\"About 21 hours a week\"", page);
			Assert.Equal("About 21 hours a week", new ResponseSetDataManager().GetResponseTable(projectId, respondent.RespondentId)["q2_0"]);
		}

		[Fact]
		public void Loop_AsksItsQuestionsOncePerIteration_AndKeepsEachAnswer()
		{
			const string projectId = "p4000003";
			var handler = OpenSurvey(projectId, @"{
				""Questions"": [
					{ ""Id"": ""l1"", ""Type"": ""loop"", ""Title"": ""Devices"", ""Answers"": [ ""Phone"", ""Tablet"" ], ""Questions"": [
						{ ""Id"": ""q1"", ""Type"": ""open"", ""Title"": ""What do you use it for?"" }
					] },
					{ ""Id"": ""q2"", ""Type"": ""open"", ""Title"": ""Anything else?"" }
				]
			}", out var respondent);
			string page = null;
			handler.SurveyPageReady += (html, navigation) => page = html;
			handler.RenderFirstPage(SurveyPageRenderingMode.Desktop);

			// The loop is half the survey's pages: progress grows with each iteration, and back
			// takes off what the page added.
			Assert.Equal(("q1", 25), (QuestionOf(page), ProgressOf(page)));
			handler.ProcessUrl(Submit(projectId, page, "q1=Calls&__fwd=1"));
			// The second iteration asks q1 again, without the first one's answer.
			Assert.Equal(("q1", 50), (QuestionOf(page), ProgressOf(page)));
			Assert.Contains("\"value\":null", page);
			handler.ProcessUrl(Submit(projectId, page, "q1=Reading&__fwd=1"));
			Assert.Equal(("q2", 100), (QuestionOf(page), ProgressOf(page)));
			// Back from after the loop returns to its last iteration.
			handler.ProcessUrl(Submit(projectId, page, "__bck=1"));
			Assert.Equal(("q1", 50), (QuestionOf(page), ProgressOf(page)));
			Assert.Contains("\"value\":\"Reading\"", page);

			var answers = new ResponseSetDataManager().GetResponseTable(projectId, respondent.RespondentId);
			Assert.Equal("Calls", answers["q1_0,l1=1"]);
			Assert.Equal("Reading", answers["q1_0,l1=2"]);
		}

		[Fact]
		public void AFullQuotaEndsTheInterviewAsQuotaFull_AfterACompleteFilledIt()
		{
			const string projectId = "p4000004";
			var handler = OpenSurvey(projectId, @"{
				""Questions"": [
					{ ""Id"": ""q1"", ""Type"": ""single"", ""Title"": ""Own a phone?"", ""Answers"": [ ""Yes"", ""No"" ] },
					{ ""Id"": ""q2"", ""Type"": ""open"", ""Title"": ""Why?"" }
				],
				""Quotas"": [ { ""Name"": ""owners"", ""Question"": ""q1"", ""Answer"": ""1"", ""Limit"": 1 } ]
			}", out _);
			string page = null;
			handler.SurveyPageReady += (html, navigation) => page = html;
			handler.RenderFirstPage(SurveyPageRenderingMode.Desktop);
			handler.ProcessUrl(Submit(projectId, page, "q1=1&__fwd=1"));
			Assert.Equal("q2", QuestionOf(page));
			handler.ProcessUrl(Submit(projectId, page, "__fwd=1"));
			Assert.Equal(1, new QuotaDataManager().GetQuota(projectId, "owners").QuotaLimits[0].Counter);

			// The next owner is stopped right after q1.
			handler = NextRespondent(projectId, out var respondent);
			InterviewEndReason? end = null;
			handler.SurveyPageReady += (html, navigation) => page = html;
			handler.InterviewEnd += reason => end = reason;
			handler.RenderFirstPage(SurveyPageRenderingMode.Desktop);
			handler.ProcessUrl(Submit(projectId, page, "q1=1&__fwd=1"));
			Assert.Equal(InterviewEndReason.Normal, end);
			Assert.Equal("quotafull", new ResponseSetDataManager().GetResponseControlTable(projectId, respondent.RespondentId)["status"]);
			Assert.Equal(1, new QuotaDataManager().GetQuota(projectId, "owners").QuotaLimits[0].Counter);
		}

		[Fact]
		public void ALanguageChange_ShowsTheNextPageInTheOtherLanguage()
		{
			const string projectId = "p4000005";
			var handler = OpenSurvey(projectId, @"{
				""Questions"": [
					{ ""Id"": ""q1"", ""Type"": ""open"", ""Title"": ""Your name?"" },
					{ ""Id"": ""q2"", ""Type"": ""single"", ""Title"": ""Own a phone?"", ""Answers"": [ ""Yes"", ""No"" ] }
				],
				""Languages"": [ { ""Id"": 7, ""Questions"": [
					{ ""Id"": ""q1"", ""Title"": ""Ihr Name?"" },
					{ ""Id"": ""q2"", ""Title"": ""Haben Sie ein Handy?"", ""Answers"": [ ""Ja"", ""Nein"" ] }
				] } ]
			}", out _);
			string page = null;
			int? language = null;
			handler.SurveyPageReady += (html, navigation) => page = html;
			handler.LanguageChanged += id => language = id;
			handler.RenderFirstPage(SurveyPageRenderingMode.Desktop);
			Assert.Contains("Your name?", page);

			// The WebView's ChangeLanguageForTheNextPage has the page set its language field l, which the
			// next submit sends.
			handler.ProcessUrl(Submit(projectId, Regex.Replace(page, "name=\"l\" value=\"\\d+\"", "name=\"l\" value=\"7\""), "q1=Anna&__fwd=1"));
			Assert.Equal(7, language);
			Assert.Equal("q2", QuestionOf(page));
			Assert.Contains("Haben Sie ein Handy?", page);
			Assert.Contains("Nein", page);
		}
	}
}
