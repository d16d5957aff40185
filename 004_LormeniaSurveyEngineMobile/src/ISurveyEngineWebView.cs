/*
 * Contract for the host view that renders survey pages and runs an interview. The host calls
 * rendering, navigation, language, redo, fast-forward and pause methods. The view raises events
 * when a page is ready or loaded, when the interview ends, and when it needs device features such
 * as media upload, code capture, location, mail, playback, printing or another web view. Set
 * methods keyed by question id pass captured results back into the page. It is disposable, so the
 * host releases it when finished.
 */
using System;

using Tortebex.Lormenia.Authoring.InterviewHistory;
using static Tortebex.Lormenia.LormeniaConstants;

namespace Lormenia.SurveyEngine.Mobile
{
	public interface ISurveyEngineWebView : IDisposable
	{
		CurrentRespondentInfo CurrentRespondentInfo { get; }
		void RenderWebView(string html);
		void ExecuteJavascript(string javascriptCode);
		void RenderFirstPage(SurveyPageRenderingMode renderingMode);
		void NavigateBack();
		void NavigateForward();
		void ChangeLanguageForTheNextPage(int surveyLanguageId);
		void Redo(InterviewHistoryEntry redoQuestion);
		void FastForward();
		void Pause();

		event Action<InterviewEndReason> InterviewEnd;
		event System.Action<NavigationType> SurveyPageReady;
		event System.Action<ImageUploadEventArgs> ImageUpload;
		event System.Action<int> LanguageChanged;
		event System.Action<string> Geolocation;
		event System.Action<string> MailTo;
		event System.Action<string, bool> PlayVideo;
		event System.Action<string, bool> PlayAudio;

		void SetUploadedImage(string questionId, string imageId, string imagePath);
		void SetCurrentPosition(string questionId, double latitute, double longitude);
		event System.Action<VideoUploadEventArgs> VideoUpload;
		void SetUploadedVideo(string questionId, string uploadId, string filePath, string length);
		event System.Action<AudioUploadEventArgs> AudioUpload;
		void SetUploadedAudio(string questionId, string uploadId, string filePath, string length);
		event System.Action<CodeCaptureEventArgs> CodeCapture;
		void SetCapturedCode(string questionId, string capturedCode);
		event System.Action Print;
		event System.Action<string> OpenWebView;
		event System.Action SurveyPageLoaded;
	}
}
