using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page
{
    /// <summary>
    /// Base of every question on a page. The id is fixed at construction; meta type, error state,
    /// form and the dynamic/trigger flags can be changed afterwards.
    /// </summary>
    public abstract class QuestionBase
    {
        private QuestionMetaType questionMetaType;
        private string questionId;
        private PageForm pageForm;
        private bool isNotRequired;
        private ErrorMessage[] errorMessages;
        /// <summary>
        /// Bit set: bit 64 marks a UserCode exception, every other bit a standard validation error.
        /// Example: 64 | 2 = 66 makes both HasUserCodeError and HasStandardValidationError true.
        /// </summary>
        private int errorFlag;
        private bool _IsDynamic = false;
        private bool _IsTrigger = false;

        /// <summary>
        /// Meta type of the question
        /// </summary>        
        public QuestionMetaType QuestionMetaType { get => questionMetaType; set => questionMetaType = value; }

        /// <summary>
        /// Indicates, whether question isn't required
        /// </summary>
        public bool IsNotRequired { get => isNotRequired; set => isNotRequired = value; }

        /// <summary>
        /// Unique identifier of question
        /// </summary>
        public string QuestionId { get => questionId; }

        /// <summary>
        /// Error messages collection for the current question
        /// </summary>
        public ErrorMessage[] ErrorMessages { get => errorMessages; set => errorMessages = value; }

        /// <summary>
        /// true if there is at least one error caused by exception in UserCode
        /// </summary>
        public bool HasUserCodeError { get => (errorFlag & 64) > 0; }

        /// <summary>
        /// true if there is at least one error flag other than the UserCode one
        /// </summary>
        public bool HasStandardValidationError { get => (errorFlag & ~64) > 0; }

        /// <summary>
        /// A sum of all error flags among the current question error messages.
        /// </summary>
        public int ErrorFlag { get => errorFlag; set => errorFlag = value; }

        public virtual PageForm PageForm { get => pageForm; set => pageForm = value; }

        #region Service methods

        #region Event implemention

        /// <summary>
        /// Raised by OnChanged. QuestionWithAnswers also relays each added answer's Changed through
        /// it.
        /// </summary>
        public event ChangedEventHandler Changed;

        protected QuestionBase(string questionId)
        {
            this.questionId = questionId;
        }


        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        public void OnChanged()
        {
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }

        #endregion

        #endregion

        public bool IsDynamic
        {
            get => _IsDynamic;
            set => _IsDynamic = value;
        }

        public bool IsTrigger
        {
            get => _IsTrigger;
            set => _IsTrigger = value;
        }
    }
}
