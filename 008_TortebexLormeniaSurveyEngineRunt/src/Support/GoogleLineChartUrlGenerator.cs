/*
 * Builds the parameters for a line chart on top of GoogleChartUrlGenerator. The base class does
 * the shared work first, then this class adds one text marker per data value. For yes/no questions
 * it returns no axis labels and sets UrlParams to null after the base run, so no line chart is
 * produced for them.
 */
using Tortebex.Lormenia.SurveyEngine.Common;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support
{
	internal class GoogleLineChartUrlGenerator : GoogleChartUrlGenerator
	{
		public GoogleLineChartUrlGenerator(GoogleChartUrlGeneratorParams generatorParams) : base(generatorParams)
		{}

		protected override string ChartType { get { return "lc"; } }

		protected override string ChartAxis { get { return "x,y"; } }

		protected override string ChartXLabels
		{
			get
			{
				// Axis 0 gets the URL-encoded category labels and axis 1 gets "0" followed by the
				// value labels; for example, clabs ["A","B"] and cdlabs ["50","100"] give
				// "0:|A|B|1:|0|50|100".
				return QuestionType == Common.DataCarriers.ParseTree.QuestionType.YNQuestion ? null : string.Format("0:|{1}|1:|0|{0}", string.Join("|", Chartdata.cdlabs.ToArray()), Common.HttpUtil.UrlEncode(string.Join("|", Chartdata.clabs.ToArray())));
			}
		}

		public override void Generate()
		{
			base.Generate();
			if(QuestionType != Common.DataCarriers.ParseTree.QuestionType.YNQuestion)
			{
				// Each marker reads "t<value>[ (<pct>%)],<color>,0,<counter>,<fontsize>"; the
				// percentage is dropped when Total is 0, and Counter++ gives each marker the next
				// series index.
				Chartdata.cdata.ForEach(d => Markers.Add(string.Format("t{0}{1},{4},0,{2},{3}", d, Chartdata.Total == 0 ? "" : string.Format(" ({0}%)", Chartdata.Percentage(d)), Counter++, Chartparams.MarkerFontSize, Chartparams.MarkerFontColor)));
				UrlParams.Add("chm=" + string.Join("|", Markers.ToArray()));
			}
			else
			{
				UrlParams = null;
			}
		}
	}
}
