/*
 * Holds one cookie's data for scripts; the name is fixed at construction, the other fields are
 * settable, and Path starts as "/".
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects.Javascript.WebContext
{
	public class WebCookie : ICookie
	{
		public string Name { get; private set; }

		public string Value { get; set; }

		public string Domain { get; set; }

		public string Path { get; set; }

		public DateTime Expires { get; set; }

		public bool HttpOnly { get; set; }

		public bool Secure { get; set; }

		public WebCookie(string name, string value)
		{
			Name = name;
			Value = value;
			Path = "/";
		}
	}
}
