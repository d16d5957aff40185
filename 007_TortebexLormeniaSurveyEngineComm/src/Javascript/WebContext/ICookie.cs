/*
 * Describes one cookie. Its Name is fixed, while value, domain, path, expiry and the HttpOnly and
 * Secure flags can be changed.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects.Javascript.WebContext
{
	[SuppressMessage("ReSharper", "InconsistentNaming")]
	public interface ICookie
	{
		string Name { get; }
		string Value { get; set; }
		string Domain { get; set; }
		string Path { get; set; }
		DateTime Expires { get; set; }
		bool HttpOnly { get; set; }
		bool Secure { get; set; }
	}
}
