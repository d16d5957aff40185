/*
 * Describes a page template with one entry element, "body", and seven substitution tags: question
 * placeholder, page title, progress bar, error, navigation, next and back. The constructor
 * registers these names with the base class through InitElements. Each property then fetches the
 * matching element or placeholder definition by its tag. PlaceholderCount and GetPlaceholder work
 * only on the question placeholder's instances.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts
{
    [Serializable]
    public class PageLayout : SubstitutionBase, INavigationContainer, IProgressbarContainer
    {
        /// <summary>
        /// These arrays can refer to the constants declared further down because const values are
        /// fixed at compile time. The order of the substitution names here is the order passed to
        /// InitElements.
        /// </summary>
        private static readonly string[] EntryElementNames = { ElementTagPageLayoutBody };
        private static readonly string[] SubstituteEntryNames =
            {
                SubstitutionTagQuestionPlaceholder,
                SubstitutionTagPageTitle,
                SubstitutionTagProgressbar,
                SubstitutionTagError,
                SubstitutionTagNavigation,
                SubstitutionTagNavigationNext,
                SubstitutionTagNavigationBack,
            };

        private const string ElementTagPageLayoutBody = "body";

        private const string SubstitutionTagQuestionPlaceholder = "QPLACEHOLDER";
        private const string SubstitutionTagPageTitle = "PAGETITLE";
        private const string SubstitutionTagNavigation = "NAVCTL";
        private const string SubstitutionTagNavigationBack = "NAVBACK";
        private const string SubstitutionTagNavigationNext = "NAVNEXT";
        private const string SubstitutionTagProgressbar = "PBAR";
        private const string SubstitutionTagError = "GERROR";

        /// <summary>
        /// InitElements must run before any getter below, because each getter looks its element up
        /// by the names registered here.
        /// </summary>
        public PageLayout()
        {
            InitElements(EntryElementNames, SubstituteEntryNames);
        }
      
        public SurveyLayoutElement Body
        {
            get { return GetEntryElement(ElementTagPageLayoutBody); }
        }

        public SurveyLayoutPlaceholderDefinition QuestionPlaceholder
        {
            get { return GetSubstitutionElement(SubstitutionTagQuestionPlaceholder); }
        }

        public SurveyLayoutPlaceholderDefinition PageTitle
        {
            get { return GetSubstitutionElement(SubstitutionTagPageTitle); }
        }

        public SurveyLayoutPlaceholderDefinition Navigation
        {
            get { return GetSubstitutionElement(SubstitutionTagNavigation); }
        }

        public SurveyLayoutPlaceholderDefinition NavigationBack
        {
            get { return GetSubstitutionElement(SubstitutionTagNavigationBack); }
        }

        public SurveyLayoutPlaceholderDefinition NavigationNext
        {
            get { return GetSubstitutionElement(SubstitutionTagNavigationNext); }
        }

        public SurveyLayoutPlaceholderDefinition Error
        {
            get { return GetSubstitutionElement(SubstitutionTagError); }
        }

        public SurveyLayoutPlaceholderDefinition Progressbar
        {
            get { return GetSubstitutionElement(SubstitutionTagProgressbar); }
        }

        /// <summary>
        /// Counts only the instances of the question placeholder. The other substitution tags are
        /// not included.
        /// </summary>
        public int PlaceholderCount
        {
            get { return QuestionPlaceholder.InstanceCount; }
        }

        /// <summary>
        /// The position is passed straight to the question placeholder definition's GetInstance,
        /// which applies its own range rules.
        /// </summary>
        public SurveyLayoutPlaceholderInstance GetPlaceholder(int position)
        {
            return QuestionPlaceholder.GetInstance(position);
        }
    }
}
