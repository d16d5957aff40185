using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Tortebex.Lormenia.Authoring.Schema;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support
{
	/// <summary>
	/// Builds a Google chart image URL from the chart data: Generate collects the URL parameters
	/// (type, size, data, colour, axes), Output writes the image tag. A subclass that sets
	/// UrlParams to null gets no output.
	/// </summary>
	public abstract class GoogleChartUrlGenerator : IGoogleChartUrlGenerator
	{
		private readonly GoogleChartUrlGeneratorParams generatorParams;

		protected GoogleChartUrlGenerator(GoogleChartUrlGeneratorParams generatorParams)
		{
			this.generatorParams = generatorParams;
			Markers = new List<string>();
		}

		protected abstract string ChartType { get; }

		protected abstract string ChartAxis { get; }

		protected abstract string ChartXLabels { get; }

		protected QuestionType QuestionType { get { return generatorParams.QuestionType; } }

		protected ChartDataSet Chartdata { get { return generatorParams.ChartData; } }

		protected ChartGoogleParameters Chartparams { get { return generatorParams.ChartParams ?? new ChartGoogleParameters(); } }

		protected Info Node { get { return generatorParams.Node; } }

		protected List<string> Markers { get; private set; }

		protected int Counter { get; set; }

		protected List<string> UrlParams { get; set; }

		public virtual void Generate()
		{
			UrlParams = new List<string>
			{
				"cht=" + ChartType,
				string.Format("chs={0}x{1}", Chartparams.Width ?? "500", Chartparams.Height ?? "300"),
				"chd=t:" + string.Join(",", Chartdata.cdata.Select(d => Chartdata.Percentage(d).ToString(CultureInfo.InvariantCulture)).ToArray()),
				"chco=" + (Chartparams.BaseColor ?? "FDCD21")
			};
			if (ChartAxis != null)
			{
				// Axis charts scale the data to the top of the axis rather than to 100 percent.
				UrlParams.Add("chds=0," + Chartdata.TopChartVal.ToString(CultureInfo.InvariantCulture));
				UrlParams.Add("chxt=" + ChartAxis);
			}
			if (ChartXLabels != null)
			{
				UrlParams.Add("chxl=" + ChartXLabels);
			}
		}

		public string Output()
		{
			if (UrlParams == null)
			{
				return string.Empty;
			}
			return string.Format("{0}<img src=\"{1}://chart.googleapis.com/chart?{2}\" alt=\"{3}\" />",
				CheckPreview(generatorParams.Preview, ChartAPI.Google), generatorParams.IsSecureConnection ? "https" : "http",
				string.Join("&amp;", UrlParams.ToArray()), Common.HttpUtil.HtmlEncode(generatorParams.QuestionText ?? ""));
		}

		/// <summary>
		/// Hands out the generator for the chart node's chart type, already generated, so that
		/// Output can be read at once.
		/// </summary>
		internal static IGoogleChartUrlGenerator GetGenerator(GoogleChartUrlGeneratorParams generatorParams)
		{
			int chartType = generatorParams.Node.ChartType;
			IGoogleChartUrlGenerator generator = chartType == (int)ChartForm.Pie || chartType == (int)ChartForm.Pie3D
				? (IGoogleChartUrlGenerator)new GooglePieChartUrlGenerator(generatorParams)
				: new GoogleLineChartUrlGenerator(generatorParams);
			generator.Generate();
			return generator;
		}

		/// <summary>
		/// In preview the chart is drawn from test data, so a comment saying so is put before it.
		/// </summary>
		public static string CheckPreview(bool preview, ChartAPI chartApi)
		{
			return preview ? string.Format("<!-- {0} chart preview -->\n", chartApi) : string.Empty;
		}
	}
}
