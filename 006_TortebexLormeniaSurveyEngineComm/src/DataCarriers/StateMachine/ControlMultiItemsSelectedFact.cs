/*
 * Holds the selection-count limits for a multi-item control and decides whether a given number of
 * selected items passes them. The raw numbers become usable limits through the Is...Set
 * properties, which treat negatives as unset and drop a minimum and maximum that cross.
 * ControlRequiredValidation and SelectedOK both read those derived properties, so changing how a
 * limit counts as set changes both.
 */
using Tortebex.Lormenia.Authoring.Schema;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
    [System.Serializable]
    public class ControlMultiItemsSelectedFact : LogicalFact
    {
        /// <summary>
        /// Any negative value, including -1, leaves the exact-count limit unset; see IsEqualSet.
        /// </summary>
        private int equalSelected;
        private int minimumSelected;
        private int maximumSelected;
        private bool notRequiredSelected;
        private AnswerRequiredType answerRequiredType;

        public ControlMultiItemsSelectedFact() { }
        public ControlMultiItemsSelectedFact(int equal, int minimum, int maximum, bool notRequired, AnswerRequiredType answerRequiredType)
        {
            equalSelected = equal;
            minimumSelected = minimum;
            maximumSelected = maximum;
            notRequiredSelected = notRequired;
            this.answerRequiredType = answerRequiredType;
        }

        public int Equal
        {
            get { return equalSelected; }
        }

        public int Minimum
        {
            get { return minimumSelected; }
        }

        public int Maximum
        {
            get { return maximumSelected; }
        }

        public bool NotRequired
        {
            get { return notRequiredSelected; }
        }

        public AnswerRequiredType AnswerRequiredType
        {
            get { return answerRequiredType; }
        }

        public bool IsEqualSet
        {
            get
            {
                return (Equal != -1 && Equal >= 0);
            }
        }

        /// <summary>
        /// A minimum counts only when it is non-negative and either no maximum is set or it does
        /// not exceed the maximum. With Minimum 5 and Maximum 3, IsMinimumSet and IsMaximumSet are
        /// both false, so neither bound applies.
        /// </summary>
        public bool IsMinimumSet
        {
            get
            {
                return
                    (
                        Minimum != -1 && Minimum >= 0
                            ?
                            (Maximum < 0 ? true : Minimum <= Maximum)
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
                        Maximum != -1 && Maximum >= 0
                            ?
                            (Minimum < 0 ? true : Minimum <= Maximum)
                            :
                            false
                    );
            }
        }

        /// <summary>
        /// True when the answer type asks for an answer or any usable limit exists, so a
        /// NotRequired control with no limits needs no validation.
        /// </summary>
        public bool ControlRequiredValidation
        {
            get
            {
                return (AnswerRequiredType != AnswerRequiredType.NotRequired || IsEqualSet || IsMaximumSet || IsMinimumSet);

            }
        }
        /// <summary>
        /// Checks run in order and the first passing one accepts, so limits act as alternatives.
        /// With Equal 3, Minimum 1 and Maximum 5, a count of 4 fails Equal but passes the range and
        /// returns true.
        /// </summary>
        public bool SelectedOK(int selected)
        {
            // Zero passes at once for AtLeastOne, or for NotRequired when the NotRequired flag is
            // also set; otherwise zero falls through to the limit checks.
            if (selected == 0)
            {
                if ((NotRequired && AnswerRequiredType == AnswerRequiredType.NotRequired) || AnswerRequiredType == AnswerRequiredType.AtLeastOne)
                {
                    return true;
                }
            }

            if (selected == 0 && AnswerRequiredType == AnswerRequiredType.Required)
            {
                return false;
            }

            // With no usable limit only Required rejects an empty answer.
            if (!IsEqualSet && !IsMinimumSet && !IsMaximumSet)
            {
                if (AnswerRequiredType == AnswerRequiredType.Required && selected <= 0)
                {
                    return false;
                }
                return true;
            }

            if (IsEqualSet && selected == Equal)
            {
                return true;
            }

            if (IsMinimumSet && IsMaximumSet &&
                     selected <= Maximum && selected >= Minimum)
            {
                return true;
            }

            if (IsMinimumSet && (!IsMaximumSet) && selected >= Minimum)
            {
                return true;
            }

            if (IsMaximumSet && (!IsMinimumSet) && selected <= Maximum)
            {
                return true;
            }

            return false;
        }
    }
}
