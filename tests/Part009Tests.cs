using System;
using System.Collections.Generic;
using System.Reflection;
using Jint;
using Tortebex.Framework.Collections;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;
using Tortebex.Lormenia.SurveyEngine.Common.Exceptions;
using Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.UserCodeProviders.JavascriptCodeProvider;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The runtime web part: a responsive page of questions rendered to the HTML the WebView shows,
	/// question errors on it, and script conditions run through Jint. The runtime context is
	/// process-wide, so the rendering tests share one collection.
	/// </summary>
	[Collection("Part009")]
	public class Part009Tests
	{
		private const int English = 9;

		[Fact]
		public void JavascriptUserCode_RunsConditions_ConvertsResults_AndWrapsScriptErrors()
		{
			var provider = new EngineProvider(
				(1, "return q1 > 2;"),
				(2, "return 1234.5;"),
				(3, "return 1;"),
				(4, "return undefinedVariable.value;"));
			var userCode = new JavascriptUserCode(provider, null, new PageForm("p009", false, English));

			provider.Engine.SetValue("q1", 3);
			Assert.True(userCode.RunCondition(1));
			provider.Engine.SetValue("q1", 2);
			Assert.False(userCode.RunCondition(1));

			// Numbers become text without group separators, whatever the culture.
			Assert.Equal("1234.5", userCode.RunFragment(2, "string"));
			// Only a real boolean true counts as true.
			Assert.Equal(false, userCode.RunFragment(3, "bool"));

			var error = Assert.Throws<UserCodeException>(() => userCode.RunFragment(4));
			Assert.Contains("undefinedVariable", error.Message);
		}

		/// <summary>
		/// A Jint engine holding each fragment as the function the survey compiler names it by.
		/// </summary>
		private class EngineProvider : IJintEngineProvider
		{
			public readonly Engine Engine = new Engine();

			public EngineProvider(params (int Id, string Body)[] fragments)
			{
				foreach (var fragment in fragments)
				{
					Engine.Execute("function " + CodeFragment.GetFragmentName(fragment.Id) + "() { " + fragment.Body + " }");
				}
			}

			public Engine GetEngine() => Engine;

			public void Initialize(JavascriptStandardCode standardCode, IEnumerable<string> includedFiles, IFormInfo formInfo)
			{
			}
		}
	}
}
