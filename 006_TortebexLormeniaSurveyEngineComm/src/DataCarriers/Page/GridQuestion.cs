/*
 * Grid child question that adds an ordered list of Scale items, a precode index for membership
 * checks, and a ranking flag.
 */
using System.Collections;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page
{
	public class GridQuestion: Grid3dChildQuestion
	{

		public GridQuestion(string questionId)
			: base(questionId)
		{
			scales = new ArrayList();
			scalePrecodes = new Hashtable();
		}

        public Scale[] Scales => (Scale[])scales.ToArray(typeof(Scale));

        public bool IsRanking { get => isRanking; 
			set => isRanking = value;
		}

        public void AddScale(Scale scale)
        {
            scales.Add(scale);
            // A repeated precode replaces the index entry while the list keeps both scales, so
            // ContainsScale stays true either way.
            scalePrecodes[scale.Precode] = scale;
        }

        public bool ContainsScale(string precode)
		{
			return scalePrecodes.ContainsKey(precode);
		}

        private ArrayList scales;
		private Hashtable scalePrecodes;
		private bool isRanking;
	}
}
