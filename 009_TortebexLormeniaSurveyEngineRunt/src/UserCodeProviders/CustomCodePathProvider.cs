/*
 * Builds the custom code base path as the "bin" folder inside the current application domain's
 * base directory.
 */
using System;
using System.IO;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.UserCodeProviders
{
	public class CustomCodePathProvider : ICustomCodePathProvider
	{
		public string GetCustomCodeBasePath()
		{
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bin");
		}
	}
}
