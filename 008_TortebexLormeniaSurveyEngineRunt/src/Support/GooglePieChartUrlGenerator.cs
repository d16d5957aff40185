/*
 * Builds the parameters for a pie chart on top of GoogleChartUrlGenerator. The chart type is "p3"
 * when the node's ChartType equals 8 and "p" otherwise, with no axes or x labels. After the base
 * run it adds slice labels for single-choice questions only; for any other question type it sets
 * UrlParams to null.
 */
using Tortebex.Lormenia.SurveyEngine.Common;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support
{
	internal class GooglePieChartUrlGenerator : GoogleChartUrlGenerator
	{
		public GooglePieChartUrlGenerator(GoogleChartUrlGeneratorParams generatorParams) : base(generatorParams)
		{}

		protected override string ChartType { get { return "p" + (base.Node.ChartType == 8 ? "3" : ""); } }

		protected override string ChartAxis { get { return null; } }

		protected override string ChartXLabels { get { return null; } }

		public override void Generate()
		{
			base.Generate();
			if (QuestionType == Common.DataCarriers.ParseTree.QuestionType.SingleChoice)
			{
				// cdata is read with the same index as clabs, so it needs at least as many entries
				// as there are labels.
				string[] clabsEncoded = new string[Chartdata.clabs.Count];
				for (int count = 0; count < Chartdata.clabs.Count; count++)
				{
					// Only the label text is URL-encoded; the " (n%)" suffix is appended as is and
					// left out when Total is 0.
					clabsEncoded[count] = string.Format("{0}{1}", Common.HttpUtil.UrlEncode(Chartdata.clabs[count]),
						Chartdata.Total == 0 ? "" : string.Format(" ({0}%)", Chartdata.Percentage(Chartdata.cdata[count])));
				}

				UrlParams.Add(string.Format("chl={0}", string.Join("|", clabsEncoded)));
			}
			else
			{
				UrlParams = null;
			}
		}
	}
}
