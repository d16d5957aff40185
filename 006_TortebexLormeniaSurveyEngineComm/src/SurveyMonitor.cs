/*
 * A mutable property bag with no behavior of its own, holding request details, rendering mode,
 * timing, SQL statistics, counts of question control kinds and raw request data. Nothing in this
 * class fills or checks these values, so each is whatever its writer assigned, and unassigned
 * numbers stay 0 and unassigned strings stay null.
 */
using LormeniaConstants = Tortebex.Lormenia.LormeniaConstants;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
	public class SurveyMonitor
	{
		public string SurveyPageContentType { get; set; }
		
		/// <summary>
		/// Nullable, so null can be told apart from an assigned 0.
		/// </summary>
		public int? CEFExtensionId { get; set; }
		
		public LormeniaConstants.SurveyPageRenderingMode SurveyPageRenderingMode { get; set; }
		
		public LormeniaConstants.SurveyExecutionMode SurveyExecutionMode { get; set; }
		
		public int SurveyPackageVersion { get; set; }
		
		public string WebServer { get; set; }
		
		public string DBServer { get; set; }

		public string ProjectId { get; set; }

		public bool Test { get; set; }
		
		public string IPAddress { get; set; }
		
		/// <summary>
		/// Held as an int here, whereas the URL providers pass respondent identifiers around as
		/// strings.
		/// </summary>
		public int RespondentId { get; set; }
		
		/// <summary>
		/// Plain int counters; nothing here guards against overflow or negative values.
		/// </summary>
		public int CpuMilliseconds { get; set; }
		
		public int UserCodeCpuMilliseconds { get; set; }
		
		public int RealMilliseconds { get; set; }
		
		public int ErrorFlag { get; set; }
		
		public string ErrorString { get; set; }
		
		public string QueryString { get; set; }
		
		public int State { get; set; }
		
		public string LoopState { get; set; }
		
		public string FirstQuestionId { get; set; }
		
		public bool Forward { get; set; }
		
		/// <summary>
		/// The SQL counters are independent fields, and none of them is derived from another inside
		/// this class.
		/// </summary>
		public int SqlPhysicalReads { get; set; }
		
		public int SqlLogicalReads { get; set; }
		
		public int SqlScanCount { get; set; }
		
		public int SqlCompileElapsed { get; set; }
		
		public int SqlCompileCpu { get; set; }
		
		public int SqlExecutionElapsed { get; set; }
		
		public int SqlExecutionCpu { get; set; }
		
		public int SqlConnectCount { get; set; }

		public bool IsDynamicQuestionCallback { get; set; }
		
		public DeviceType DeviceType { get; set; }
		
		public Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common.SurveyScriptCodeType ScriptEngine { get; set; }
		
		public string UserAgent { get; set; }

		public bool IsCustomMobileTheme { get; set; }

		public bool IsResponsiveRendering { get; set; }

		public string RenderingVersion { get; set; }

		public string StyleBundleName { get; set; }
		
		/// <summary>
		/// The per-control counts below are not tied to QuestionsCount, so their sum may differ
		/// from it.
		/// </summary>
		public int QuestionsCount { get; set; }
		
		public int SingleHorizontalRatingScaleCount { get; set; }
		
		public int SingleSlidersCount { get; set; }
		
		public int NumericSlidersCount { get; set; }
		
		public int NumericListSlidersCount { get; set; }
		
		public int GridSlidersCount { get; set; }
		
		public int GridsCount { get; set; }
		
		public int GridDropDownCount { get; set; }
		
		public int GridAnswerButtonCount { get; set; }
		
		public int GridAnswerImagesCount { get; set; }
		
		public int CardSortCount { get; set; }
		
		public int GridStarRatingCount { get; set; }
		
		public int GridGridBarsCount { get; set; }
		
		public int GridHorizontalRatingScaleCount { get; set; }
		
		public int CarouselCount { get; set; }
		
		public int CarouselStarRatingCount { get; set; }
		
		public int CarouselGridBarsCount { get; set; }
		
		public int CarouselAnswerImagesCount { get; set; }

		public string TlsVersion { get; set; }

		public string TlsCipher { get; set; }

		public bool IsDigitalFeedbackRequest { get; set; }

		public string RequestType { get; set; }

		/// <summary>
		/// Stored as a single opaque string; no parsing or size limit is applied here.
		/// </summary>
		public string RawFormValues { get; set; }

		public string RawHeaders { get; set; }
	}
}
