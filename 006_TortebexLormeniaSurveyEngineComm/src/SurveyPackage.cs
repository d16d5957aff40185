/*
 * Bundles a compiled survey into one serializable object: its info, state machine, statement maps,
 * layout, code fragments, dynamic-question and chart-quota data, panel variables, mobile layout
 * settings and per-company keys. The shorter constructors pass their arguments along and fill the
 * newer parameters with null, ending in the 21-parameter constructor, which is the only one that
 * assigns fields. That constructor first reads the optional additional-data dictionary, then sets
 * ReleaseVersion to 1 and stores the remaining arguments. After that the data is only read through
 * properties. Two hashtables are served through lazily built caches marked NonSerialized, so each
 * deserialized copy rebuilds them on first access.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Framework.Collections;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
    /// <summary>
    /// The formatter writes every instance field, including the compiler-generated backing fields
    /// of ReferencedDatabaseSchemas and ReleaseVersion. The two caches marked NonSerialized are
    /// left out.
    /// </summary>
    [Serializable]
    public class SurveyPackage
    {
        private SurveyInfo surveyInfo;
        private StateMachine fsm;
        /// <summary>
        /// Readers get the table that QuestionStmtMap builds from this field, not the field itself.
        /// </summary>
        private Hashtable questionStmtMap;
        private SurveyLayout surveyLayout;
        private string genericMobileLayoutCss;
        private MobileLayoutSettings mobileLayoutSettings;
        /// <summary>
        /// Set only by ProcessAdditionalData from a "mobileLayouts" entry; stays null when
        /// additionalPackageData is null or has no such key.
        /// </summary>
        private Dictionary<string, MobileLayoutSettings> _mobileLayoutCollection;
        private Hashtable uniqueIdentStatementMap;
        /// <summary>
        /// Unlike the two maps above, StatementStateMap returns this field directly, with no cached
        /// rebuild and no comparer.
        /// </summary>
        private Hashtable statementStateMap;
        private List<QuestionStmt> testNavigatorQuestionStmtMap;
        private CodeFragments codeFragments;
        private int version;
        private Dictionary<string, Set<string>> dynamicQuestionTriggers;
        /// <summary>
        /// Readonly, so the constructor's assignment is the only one; null whenever a constructor
        /// with fewer than 14 parameters was used.
        /// </summary>
        private readonly Dictionary<string, string> chartQuotas;
        private readonly Dictionary<string, List<int>> chartQuotaNodesLimitOrder;
        private Set<string> dynamicQuestions;
        /// <summary>
        /// Null means no channel set was supplied, which is the case for the 5- and 10-parameter
        /// constructors.
        /// </summary>
        private SurveyChannels? availableSurveyChannels;
        private readonly IDictionary<int, IEnumerable<string>> panelVariables;
        private string companyAesKey;
        private string customerGoogleAnalyticsAccountId;

        /// <summary>
        /// Minimal form: the nine nulls fill uniqueIdentStatementMap through panelVariables of the
        /// 14-parameter constructor, so every optional part, including the channel set, ends up
        /// null.
        /// </summary>
        public SurveyPackage(int version, SurveyInfo surveyInfo, StateMachine fsm, Hashtable questionStmtMap, SurveyLayout surveyLayout)
            : this(version, surveyInfo, fsm, questionStmtMap, surveyLayout, null, null, null, null, null, null, null, null, null)
        {}

        /// <summary>
        /// Adds channels, chart quotas and panel variables; the two trailing nulls leave
        /// companyAesKey and customerGoogleAnalyticsAccountId null.
        /// </summary>
        public SurveyPackage(
            int version,
            SurveyInfo surveyInfo,
            StateMachine fsm,
            Hashtable questionStmtMap,
            SurveyLayout surveyLayout,
            Hashtable uniqueIdentStatementMap,
            Hashtable statementStateMap,
            CodeFragments codeFragments,
            Dictionary<string, Set<string>> dynamicQuestionTriggers,
            Set<string> dynamicQuestions,
            SurveyChannels? availableSurveyChannels,
            Dictionary<string, string> chartQuotas,
            Dictionary<string, List<int>> chartQuotaNodes,
            IDictionary<int, IEnumerable<string>> panelVariables)
            : this(
                version,
                surveyInfo,
                fsm,
                questionStmtMap,
                surveyLayout,
                uniqueIdentStatementMap,
                statementStateMap,
                codeFragments,
                dynamicQuestionTriggers,
                dynamicQuestions,
                availableSurveyChannels,
                chartQuotas,
                chartQuotaNodes,
                panelVariables,
                null,
                null)
        {}

        /// <summary>
        /// The four nulls stand for channels, chart quotas, chart quota nodes and panel variables
        /// in the 14-parameter form.
        /// </summary>
        public SurveyPackage(
            int version,
            SurveyInfo surveyInfo,
            StateMachine fsm,
            Hashtable questionStmtMap,
            SurveyLayout surveyLayout,
            Hashtable uniqueIdentStatementMap,
            Hashtable statementStateMap,
            CodeFragments codeFragments,
            Dictionary<string, Set<string>> dynamicQuestionTriggers,
            Set<string> dynamicQuestions)
            : this(
                version,
                surveyInfo,
                fsm,
                questionStmtMap,
                surveyLayout,
                uniqueIdentStatementMap,
                statementStateMap,
                codeFragments,
                dynamicQuestionTriggers,
                dynamicQuestions,
                null,
                null,
                null,
                null
            )
        {}

        /// <summary>
        /// The three nulls leave the generic mobile CSS, the mobile layout settings and
        /// ReferencedDatabaseSchemas null.
        /// </summary>
        public SurveyPackage(
            int version,
            SurveyInfo surveyInfo,
            StateMachine fsm,
            Hashtable questionStmtMap,
            SurveyLayout surveyLayout,
            Hashtable uniqueIdentStatementMap,
            Hashtable statementStateMap,
            CodeFragments codeFragments,
            Dictionary<string, Set<string>> dynamicQuestionTriggers,
            Set<string> dynamicQuestions,
            SurveyChannels? availableSurveyChannels,
            Dictionary<string, string> chartQuotas,
            Dictionary<string, List<int>> chartQuotaNodes,
            IDictionary<int, IEnumerable<string>> panelVariables,
            string companyAesKey,
            string customerGoogleAnalyticsAccountId)
            : this(
                version,
                surveyInfo,
                fsm,
                questionStmtMap,
                surveyLayout,
                uniqueIdentStatementMap,
                statementStateMap,
                codeFragments,
                dynamicQuestionTriggers,
                dynamicQuestions,
                availableSurveyChannels,
                chartQuotas,
                chartQuotaNodes,
                panelVariables,
                companyAesKey,
                customerGoogleAnalyticsAccountId,
                null,
                null,
                null
            )
        {}

        /// <summary>
        /// The trailing null means no additional package data, so ProcessAdditionalData is skipped
        /// and MobileLayoutCollection stays null.
        /// </summary>
        public SurveyPackage(
            int version,
            SurveyInfo surveyInfo,
            StateMachine fsm,
            Hashtable questionStmtMap,
            SurveyLayout surveyLayout,
            Hashtable uniqueIdentStatementMap,
            Hashtable statementStateMap,
            CodeFragments codeFragments,
            Dictionary<string, Set<string>> dynamicQuestionTriggers,
            Set<string> dynamicQuestions,
            SurveyChannels? availableSurveyChannels,
            Dictionary<string, string> chartQuotas,
            Dictionary<string, List<int>> chartQuotaNodes,
            IDictionary<int, IEnumerable<string>> panelVariables,
            string companyAesKey,
            string customerGoogleAnalyticsAccountId,
            string genericMobileLayoutCss,
            MobileLayoutSettings mobileLayoutSettings,
            List<Guid> referencedDatabaseSchemas)
            : this(
                version,
                surveyInfo,
                fsm,
                questionStmtMap,
                surveyLayout,
                uniqueIdentStatementMap,
                statementStateMap,
                codeFragments,
                dynamicQuestionTriggers,
                dynamicQuestions,
                availableSurveyChannels,
                chartQuotas,
                chartQuotaNodes,
                panelVariables,
                companyAesKey,
                customerGoogleAnalyticsAccountId,
                genericMobileLayoutCss,
                mobileLayoutSettings,
                referencedDatabaseSchemas,
                null
            )
        {}

        /// <summary>
        /// Passes null for the test navigator list, so TestNavigatorQuestionStmtMap returns null
        /// for packages built this way.
        /// </summary>
        public SurveyPackage(
            int version,
            SurveyInfo surveyInfo,
            StateMachine fsm,
            Hashtable questionStmtMap,
            SurveyLayout surveyLayout,
            Hashtable uniqueIdentStatementMap,
            Hashtable statementStateMap,
            CodeFragments codeFragments,
            Dictionary<string, Set<string>> dynamicQuestionTriggers,
            Set<string> dynamicQuestions,
            SurveyChannels? availableSurveyChannels,
            Dictionary<string, string> chartQuotas,
            Dictionary<string, List<int>> chartQuotaNodes,
            IDictionary<int, IEnumerable<string>> panelVariables,
            string companyAesKey,
            string customerGoogleAnalyticsAccountId,
            string genericMobileLayoutCss,
            MobileLayoutSettings mobileLayoutSettings,
            List<Guid> referencedDatabaseSchemas,
            Dictionary<string, object> additionalPackageData)
            : this(
                version,
                surveyInfo,
                fsm,
                questionStmtMap,
                surveyLayout,
                uniqueIdentStatementMap,
                statementStateMap,
                codeFragments,
                dynamicQuestionTriggers,
                dynamicQuestions,
                availableSurveyChannels,
                chartQuotas,
                chartQuotaNodes,
                panelVariables,
                companyAesKey,
                customerGoogleAnalyticsAccountId,
                genericMobileLayoutCss,
                mobileLayoutSettings,
                referencedDatabaseSchemas,
                additionalPackageData,
                null
            )
        {}

        /// <summary>
        /// Every other constructor ends here. No argument is checked, so any of them may be null
        /// and is stored as given.
        /// </summary>
        public SurveyPackage(
            int version,
            SurveyInfo surveyInfo,
            StateMachine fsm,
            Hashtable questionStmtMap,
            SurveyLayout surveyLayout,
            Hashtable uniqueIdentStatementMap,
            Hashtable statementStateMap,
            CodeFragments codeFragments,
            Dictionary<string, Set<string>> dynamicQuestionTriggers,
            Set<string> dynamicQuestions,
            SurveyChannels? availableSurveyChannels,
            Dictionary<string, string> chartQuotas,
            Dictionary<string, List<int>> chartQuotaNodes,
            IDictionary<int, IEnumerable<string>> panelVariables,
            string companyAesKey,
            string customerGoogleAnalyticsAccountId,
            string genericMobileLayoutCss,
            MobileLayoutSettings mobileLayoutSettings,
            List<Guid> referencedDatabaseSchemas,
            Dictionary<string, object> additionalPackageData,
            List<QuestionStmt> testNavigatorQuestionStmtMap)
        {
            // Runs before the fields are set. ProcessAdditionalData only writes
            // _mobileLayoutCollection, so this order has no effect on the other fields.
            if (additionalPackageData != null)
            {
                ProcessAdditionalData(additionalPackageData);
            }
            // Each new package starts at release 1 whatever version is passed. The public setter
            // lets callers change it later, while Version stays as constructed.
            ReleaseVersion = 1;
            this.version = version;
            this.surveyInfo = surveyInfo;
            this.fsm = fsm;
            this.questionStmtMap = questionStmtMap;
            this.surveyLayout = surveyLayout;
            this.genericMobileLayoutCss = genericMobileLayoutCss;
            this.uniqueIdentStatementMap = uniqueIdentStatementMap;
            this.statementStateMap = statementStateMap;
            this.codeFragments = codeFragments;
            this.dynamicQuestionTriggers = dynamicQuestionTriggers;
            this.dynamicQuestions = dynamicQuestions;
            this.availableSurveyChannels = availableSurveyChannels;
            this.chartQuotas = chartQuotas;
            // The parameter named chartQuotaNodes is stored here and read back through
            // ChartQuotaNodesLimitOrder.
            this.chartQuotaNodesLimitOrder = chartQuotaNodes;
            this.panelVariables = panelVariables;
            this.companyAesKey = companyAesKey;
            this.customerGoogleAnalyticsAccountId = customerGoogleAnalyticsAccountId;
            this.mobileLayoutSettings = mobileLayoutSettings;
            this.testNavigatorQuestionStmtMap = testNavigatorQuestionStmtMap;
            // Goes through the auto-property, whose backing field is serialized with the rest of
            // the package.
            ReferencedDatabaseSchemas = referencedDatabaseSchemas;
        }
        

        /// <summary>
        /// Picks known entries out of the additional data by key; any key other than
        /// "mobileLayouts" is skipped without error.
        /// </summary>
        private void ProcessAdditionalData(Dictionary<string, object> additionalPackageData)
        {
            foreach (var kvp in additionalPackageData)
            {
                switch (kvp.Key)
                {
                    case "mobileLayouts":
                        // The explicit cast throws InvalidCastException if the value is not a
                        // Dictionary<string, MobileLayoutSettings>, which aborts construction. A
                        // null value passes the cast and leaves the collection null.
                        _mobileLayoutCollection = (Dictionary<string, MobileLayoutSettings>)kvp.Value;
                        break;
                }
            }
        }

        /// <summary>
        /// Question names with dynamic attributes as keys
        /// and array of question names which trigger attribute value to be changed.
        /// </summary>
        public Dictionary<string, Set<string>> DynamicQuestionTriggers => dynamicQuestionTriggers;

        /// <summary>
        /// Exposes the panelVariables field under a different name; null unless a constructor with
        /// at least 14 parameters supplied it.
        /// </summary>
        public IDictionary<int, IEnumerable<string>> PanelVariableNames => panelVariables;

        public Set<string> DynamicQuestions => dynamicQuestions;
            
        /// <summary>
        /// Name of conditionnal variable to use to list total number of answers
        /// ordered by its AnswerID.
        /// </summary>
        public Dictionary<string, string> ChartQuotas => chartQuotas;
        
        public List<Guid> ReferencedDatabaseSchemas { get; set; }

        /// <summary>
        /// Set of limit numbers to use in survey for conditionnal variable 
        /// order by its AnswerID.
        /// </summary>
        public Dictionary<string, List<int>> ChartQuotaNodesLimitOrder => chartQuotaNodesLimitOrder;

        /// <summary>
        /// Fixed at construction, unlike ReleaseVersion, which can be reassigned.
        /// </summary>
        public int Version => version;

        public int ReleaseVersion
        {
            get;
            set;
        }

        public CodeFragments CodeFragments
        {
            get
            {
                return codeFragments;
            }
        }

        public SurveyInfo SurveyInfo
        {
            get
            {
                return surveyInfo;
            }
        }

        public StateMachine FSM
        {
            get
            {
                return fsm;
            }
        }

        /// <summary>
        /// The first read passes questionStmtMap and StringComparer.InvariantCultureIgnoreCase to
        /// Utilities.CloneHashtable and caches the result. Later reads return that same instance
        /// until the object is deserialized, at which point the cache starts null again.
        /// </summary>
        public Hashtable QuestionStmtMap
        {
            get
            {
                if (_questionStmtMapWithComparer == null)
                {
                    _questionStmtMapWithComparer = Utilities.CloneHashtable(questionStmtMap, StringComparer.InvariantCultureIgnoreCase);
                }

                return _questionStmtMapWithComparer;
            }
        }

        public SurveyLayout SurveyLayout
        {
            get
            {
                return surveyLayout;
            }
        }

        public string GenericMobileLayoutCss => genericMobileLayoutCss;

        public MobileLayoutSettings MobileLayoutSettings => mobileLayoutSettings;

        public Dictionary<string, MobileLayoutSettings> MobileLayoutCollection => _mobileLayoutCollection;
        /// <summary>
        /// Built and cached the same way as QuestionStmtMap, from uniqueIdentStatementMap with the
        /// same case-insensitive invariant-culture comparer.
        /// </summary>
        public Hashtable UniqueIdentStatementMap
        {
            get
            {
                if (_uniqueIdentStatementMapWithComparer == null)
                {
                    _uniqueIdentStatementMapWithComparer = Utilities.CloneHashtable(uniqueIdentStatementMap, StringComparer.InvariantCultureIgnoreCase);
                }

                return _uniqueIdentStatementMapWithComparer;
            }
        }

        public Hashtable StatementStateMap
        {
            get
            {
                return statementStateMap;
            }
        }

        /// <summary>
        /// Left out of serialization, so it is null after deserialization and QuestionStmtMap
        /// rebuilds it on the next read.
        /// </summary>
        [NonSerialized]
        private Hashtable _questionStmtMapWithComparer;

        /// <summary>
        /// Left out of serialization for the same reason; UniqueIdentStatementMap rebuilds it
        /// lazily.
        /// </summary>
        [NonSerialized]
        private Hashtable _uniqueIdentStatementMapWithComparer;

        /// <summary>
        /// Only the 21-parameter constructor can set this; every shorter form leaves it null.
        /// </summary>
        public List<QuestionStmt> TestNavigatorQuestionStmtMap => testNavigatorQuestionStmtMap;

        public SurveyChannels? AvailableSurveyChannels => availableSurveyChannels;

        /// <summary>
        /// Returned exactly as stored; null when a constructor with fewer than 16 parameters built
        /// the package.
        /// </summary>
        public string CompanyAesKey
        {
            get
            {
                return companyAesKey;
            }
        }

        public string CustomerGoogleAnalyticsAccountId => customerGoogleAnalyticsAccountId;
    }
}
