/*
 * Holds the series, labels and row and column maps for one chart built from a question's results.
 * Several values derive from the largest count (max) and the response total: Scale, the axis top
 * TopChartVal, and the quarter-step axis labels in cdlabs. ChartGoogleParameters holds string
 * display settings for the chart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support
{
    public class ChartDataSet
    {
        private const Int32 maxdatapointvalue = 62;

        decimal scale;

        List<String> _cdlabs;

        internal readonly Int32 max;

        private List<Double> jr;

        public List<Double> cdata
        {
            get { return jr; }
            set { jr = value; }
        }

        internal List<String> cdataIds { get; set; }

        private List<String> js;

        public List<String> clabs
        {
            get { return js; }
            set { js = value; }
        }

        internal List<String> Idents { get; set; }

        internal Decimal Scale
        {
            get
            {
                // we want to allow results of less than maxdatapointvalue, which may happen more commonly with smaller surveys.                
                if (scale == decimal.One && this.max > maxdatapointvalue)
                {
                    // Computed on the first read only, because scale no longer equals 1
                    // afterwards. For example, max 124 gives 62/124 = 0.5 and max 200 gives 0.31.
                    // A max of 62 or less leaves the scale at 1.
                    scale = Math.Round(((decimal) maxdatapointvalue/this.max), 2);
                }
                return scale;
            }
        }

        private readonly Quota _store;

        internal Quota DataStore
        {
            get { return _store; } 
        }

        internal Double TopChartVal
        {
            // Axis top as a percent of Total, allowing 20% headroom above the largest count but
            // never past 100. For example, max 50 and Total 200 give min(60, 200) * 100 / 200 =
            // 30.
            get { return Math.Round(Math.Min(this.max * 1.2, this.Total) * 100 / Total, 0); }
        }

        public Int32 Total { get; set; }

        public readonly QuestionType SourceNodeType;

        internal Double Percentage(double value)
        {
            // A zero total yields 0 rather than dividing by zero; otherwise, for example, value 3
            // of Total 8 gives 37.5.
            if (Total == 0)
            { return 0; }
            return Math.Round(value/Total*100, 2);
        }

        private IDictionary<string, string> jt;

        internal IDictionary<string, string> g3rows
        {
            get { return jt; }
            set { jt = value; }
        }

        internal List<string> cdlabs
        {
            get
            {
                // Built once on first read and then cached, so later changes to Total do not alter
                // the labels. Multi-grid charts use fixed quarter labels; others split TopChartVal
                // into quarters, so 30 gives 7.5%, 15%, 22.5% and 30%.
                if (_cdlabs == null)
                {
                    if (SourceNodeType == QuestionType.MultiGrid)
                    {
                        _cdlabs = new List<string> {"25%", "50%", "75%", "100%"};
                    }
                    else
                    {
                        _cdlabs = new
                                      List<string>
                                          {
                                              (Math.Round(TopChartVal/100*25, 1)).ToString() + "%",
                                              (Math.Round(TopChartVal/100*50, 1)).ToString() + "%",
                                              (Math.Round(TopChartVal/100*75, 1)).ToString() + "%",
                                              TopChartVal.ToString() + "%"
                                          };
                    }
                }
                return _cdlabs;
            }
        }

        internal IDictionary<string, string> cols { get; set; }

        internal ChartDataSet(QuestionType sourcetype) : this(0, sourcetype, null)
        {
        }

        /// <summary>
        /// Scale starts at 1 so the Scale getter can tell it has not been computed yet.
        /// </summary>
        internal ChartDataSet(int nmax, QuestionType sourcetype, Quota dataStore)
        {
            scale = 1;
            max = nmax;
            cdata = new List<double>();
            clabs = new List<string>();
            g3rows = new Dictionary<string, string>();
            Idents = new List<string>();
            cols = new Dictionary<string, string>();
            this.SourceNodeType = sourcetype;
            _store = dataStore;
        }
    }

    public class ChartGoogleParameters
    {
        public string Width { get; set; }
        public string Height { get; set; }
        public string MarkerFontColor { get; set; }
        public string MarkerFontSize { get; set; }
        public string BaseColor { get; set; }
    }
}
