/*
 * Holds sum limits for a multi-item control as doubles and tests a possibly missing sum against
 * them in SumOK. As with the item-count fact, any negative limit counts as unset, and a minimum
 * above the maximum disables both bounds.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
    [System.Serializable]
    public class ControlMultiSumFact : LogicalFact
    {
        private double equalSum;
        private double minimumSum;
        private double maximumSum;
        private bool notRequiredSum;

        public ControlMultiSumFact() { }
        public ControlMultiSumFact(double equal, double minimum, double maximum, bool notRequired)
        {
            equalSum = equal;
            minimumSum = minimum;
            maximumSum = maximum;
            notRequiredSum = notRequired;
        }

        public double Equal
        {
            get { return equalSum; }
        }

        public double Minimum
        {
            get { return minimumSum; }
        }

        public double Maximum
        {
            get { return maximumSum; }
        }

        public bool NotRequired
        {
            get { return notRequiredSum; }
        }

        public bool IsEqualSet
        {
            get
            {
                return (Equal != -9.999999999e+9 && Equal >= 0);
            }
        }

        public bool IsMinimumSet
        {
            get
            {
                return
                    (
                        Minimum != -9.999999999e+9 && Minimum >= 0
                            ?
                            (Maximum >= 0 ? Minimum <= Maximum : true)
                            :
                            false
                    );
            }
        }

        public bool IsMaximumSet
        {
            get
            {
                return
                    (
                        Maximum != -9.999999999e+9 && Maximum >= 0
                            ?
                            (Minimum >= 0 ? Minimum <= Maximum : true)
                            :
                            false
                    );
            }
        }
        /// <summary>
        /// A null sum is decided by NotRequired alone. A non-null sum passes when no usable limit
        /// exists; otherwise any one passing check accepts it. With Minimum 10 and Maximum 100, 50
        /// passes and 120 fails. With Minimum 100 and Maximum 10 both bounds are unset, so 120
        /// passes unless Equal is set.
        /// </summary>
        public bool SumOK(double? sum)
        {
            if (!sum.HasValue && NotRequired) { return true; }

            if (!sum.HasValue && !NotRequired) { return false; }

            if (!IsEqualSet && !IsMinimumSet && !IsMaximumSet)
            {
                return true;
            }

            // Equal is matched with exact double equality, so a sum of 9.9999 does not meet an
            // Equal of 10.
            if (IsEqualSet && sum == Equal)
            {
                return true;
            }

            if (IsMinimumSet && IsMaximumSet &&
                     sum <= Maximum && sum >= Minimum)
            {
                return true;
            }

            if (IsMinimumSet && (!IsMaximumSet) && sum >= Minimum)
            {
                return true;
            }

            if (IsMaximumSet && (!IsMinimumSet) && sum <= Maximum)
            {
                return true;
            }

            return false;
        }
    }
}
