/*
 * Holds a scale's precode and its single proportion value behind plain get and set accessors.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page
{
    public class Scale : IRdgSingleProportion
    {
        private string precode;
        /// <summary>
        /// Starts at -1 and keeps that value until a caller sets a proportion.
        /// </summary>
        private int rdgSingleProportion = -1;

        public Scale(string precode)
        {
            this.precode = precode;
        }

        public string Precode
        {
            get { return precode; }
            set { precode = value; }
        }

        public int RdgSingleProportion
        {
            get => rdgSingleProportion;
            set => rdgSingleProportion = value;
        }
    }
}
