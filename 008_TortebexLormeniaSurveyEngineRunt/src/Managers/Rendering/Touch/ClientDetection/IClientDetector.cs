/*
 * Holds a request URL and produces a client detection script.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.ClientDetection
{
	public interface IClientDetector
	{
		Uri RequestUrl { get; set; }
		string GetClientDetectionScript();
	}
}
