/*
 * Describes one page of the state machine: its layout and master names, title, navigation labels
 * and switches, progress values, the state to return to and the visual elements to show. Add and
 * Insert put an element into the collection and each also calls dir.Add() once. Adding straight
 * through the VisualElements collection skips that call.
 */
using System;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
    [System.Serializable]
    public class FSM_Page
    {
        private string navigationStyle;
        private Common.ClientScript clientScript;
        private Common.XlatStr pageMasterName;
        private Common.XlatStr pageLayoutName;
        private Common.LangObj title;
        private bool isUtilityPage;
        /// <summary>
        /// Not serialized, so it reads 0 after a round trip until it is set again.
        /// </summary>
        [NonSerialized]
        int progressBarDisplayed;

        public bool IsUtilityPage
        {
            get { return isUtilityPage; }
            set { isUtilityPage = value; }
        }

        public LangObj Title
        {
            get { return title; }
            set { title = value; }
        }

        public XlatStr PageMasterName
        {
            get { return pageMasterName; }
            set { pageMasterName = value; }
        }

        public XlatStr PageLayoutName
        {
            get { return pageLayoutName; }
            set { pageLayoutName = value; }
        }

        public string NavigationStyle
        {
            get { return navigationStyle; }
            set { navigationStyle = value; }
        }

        public string NavigationType
        {
            get { return navigationType; }
            set { navigationType = value; }
        }

        public Common.LangObj NavigationOk
        {
            get { return navigationOk; }
            set { navigationOk = value; }
        }

        public Common.LangObj NavigationBack
        {
            get { return navigationBack; }
            set { navigationBack = value; }
        }

        public Common.LangObj NavigationNext
        {
            get { return navigationNext; }
            set { navigationNext = value; }
        }

        public bool NavigationEnabled
        {
            get { return navigationEnabled; }
            set { navigationEnabled = value; }
        }

        public int ProgressBarDisplayed
        {
            get { return progressBarDisplayed; }
            set { progressBarDisplayed = value; }
        }

        public double ProgressFraction
        {
            get { return progressFraction; }
            set { progressFraction = value; }

        }

        public double RelativeProgressFraction
        {
            get { return relativeProgressFraction; }
            set { relativeProgressFraction = value; }

        }

        public FSM_State RetState
        {
            get { return retState; }
            set { retState = value; }
        }

        public int NavType
        {
            get { return navType; }
            set { navType = value; }
        }

        /// <summary>
        /// Read-only: whichever constructor runs creates the Dir, and it cannot be replaced
        /// afterwards.
        /// </summary>
        public Common.Dir Dir
        {
            get { return dir; }
        }

        public VisualElementCollection VisualElements
        {
            get { return visualElements; }
            set { visualElements = value; }
        }

        /// <summary>
        /// ForceDesktop starts false and AutoSubmitInterval starts null until they are set.
        /// </summary>
        public bool ForceDesktop { get; set; }

        public XlatStr AutoSubmitInterval { get; set; }

        double progressFraction;
        /// <summary>
        /// The three navigation labels and the element collection start as new objects, so a fresh
        /// page returns non-null values from them until a caller assigns null.
        /// </summary>
        Common.LangObj navigationOk = new Common.LangObj();
        Common.LangObj navigationBack = new Common.LangObj();
        Common.LangObj navigationNext = new Common.LangObj();
        string navigationType;
        bool navigationEnabled;
        double relativeProgressFraction;
        int navType;
        FSM_State retState;
        Common.Dir dir;
        VisualElementCollection visualElements = new VisualElementCollection();

        public FSM_Page()
        {
            dir = new Common.Dir();
        }

        /// <summary>
        /// Builds the Dir with the given traversal order instead of the default Dir used by the
        /// parameterless constructor.
        /// </summary>
        public FSM_Page(Common.TraverseOrderType traverseOrder)
        {
            dir = new Common.Dir(traverseOrder);
        }

        /// <summary>
        /// Appends the element, then calls dir.Add() once for it.
        /// </summary>
        public void Add(VisualElement element)
        {
            visualElements.Add(element);
            dir.Add();
        }

        /// <summary>
        /// Places the element at index in the collection but makes the same dir.Add() call as Add,
        /// with no index passed to the Dir.
        /// </summary>
        public void Insert(int index, VisualElement element)
        {
            visualElements.Insert(index, element);
            dir.Add();
        }
    }
}
