using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Permissions;

using Tortebex.Lormenia.SurveyEngine.Common;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common
{
	/// <summary>
	/// This class aggregates some metadata about survey
	/// </summary>
	[Serializable]
	public class SurveyInfo
	{
	    /// <summary>
	    /// Read by XlatStrExpr: piped expression results are HTML-encoded only when this is true
	    /// and the global HtmlEncode setting is off.
	    /// </summary>
	    private bool htmlEncodePipingExpressions;
	    private bool requireXssSafeInput;
        
		private bool useNewRenderer;
		private bool errorArea;
		private bool disableValidationBanner;
		private bool setFirstControlFocus;
		/// <summary>
		/// Starts as null, unlike endText, helpLink and helpText.
		/// </summary>
		private LangObj endLink;
		private bool publicSurvey;
		private bool singleSignOn;
		private bool singleSignOnFallback;
		private bool progressBar;
		private bool onlyUserId;
		private string name;
		private string description;
		private SurveyTransactionType transactionType;
        private SurveyLogicModeType surveyLogicMode;
		private bool panelistRegistrationSurvey;

		private string logo;
		private bool autoNext;
		private bool tabOnEnterKey;
		private bool radioButtons;
		private bool _answerImageEnabled;
		private string _answerImageDefaultRadioButton;
		private string _answerImageOverRadioButton;
		private string _answerImageSelectedRadioButton;
		private string _answerImageDefaultCheckBox;
		private string _answerImageOverCheckBox;
		private string _answerImageSelectedCheckBox;
		private int _answerImageHeightCheckBox;
		private int _answerImageWidthCheckBox;
		private int _answerImageHeightRadioButton;
		private int _answerImageWidthRadioButton;

		private string errorRecipient;
		private int defaultLang;
		private bool allowModifyComplete;
		private bool allowModify;
		private bool login;
		private bool validateOtherSpecify;
		private bool validateRanked;
		private bool validateExclusivity;
		private bool validateRequired;
		private bool generateBackButton;
		private bool editor;
		private bool popup;
		private bool accessibility;
		private bool errorPrefix;
		private bool labelClick;
		private FSMTargets target;
		private System.Collections.Hashtable languageTexts;
		private bool continueLinkEnabled;
		private int questionnaireVersion;

		private string externalQuickTestKey;
		private bool externalTestEnabled;
		private string externalTestKey;
		private string enterprisePanelId;
		/// <summary>
		/// A public field, so it cannot be intercepted and is serialized together with the private
		/// state.
		/// </summary>
		public string SQLServerName;
		private bool reusableDBSupport;
		private bool m_EnforceVersion;
		private bool m_OptimizedDatabaseFormat;
	    private string schemaName;
        private string databaseName;
    	private bool displayPrecodesInCAPI;
		private bool displayPrecodesInCATI;
		private bool enforceHttps;
        private bool encryptSystemRequestParameters;
	    /// <summary>
	    /// Explicitly false, the same as the default value.
	    /// </summary>
	    private bool disableQIDRequestParameter = false;
        private bool enableCAS;
        private List<Quota> optimisticQuotas;
        private bool _GridErrorHighlight;
        private bool externalRespondents;
        private int dialMode;
        private int companyId;
        private List<Quota> chartQuotaStore;
        private int optimisticQuotaTimeout;
        private bool overrideOptimisticQuotaTimeout;
        private bool openEndedReviewEnabled;
        private bool enableSchedulingForWebInterviewing;
        private bool isRegisteredInSurveyRouter;

        public string DatabaseName
        {
            get { return databaseName; }
            set { databaseName = value; }
        }
        public string SchemaName
        {
            get { return schemaName; }
            set { schemaName = value; }
        }
		public bool TouchPhoneEnabled
		{
            get;
            set;
		}

		public bool GenericPhoneEnabled
		{
            get;
            set;
		}

        /// <summary>
        /// Indicates that phone content should be encoded using utf8 as default
        /// </summary>
        public bool EnforceUnicodeEncoding
        {
            get;
            set;
        }

        /// <summary>
        /// determines whether or not the domain should be checked when accessing respondent links
        /// </summary>
        public bool? EnforceDomainValidation
	    {
            get;
            set;
        }

        public bool EnableCAS
        {
            get
            {
                return enableCAS;
            }

            set
            {
                enableCAS = value;
            }
        }

        /// <summary>
        /// Determines whether a system generated query string parameter should be encrypted before being submitted in a url.  May be a license setting
        /// </summary>
        public bool EncryptSystemRequestParameters
        {
            get
            {
                return encryptSystemRequestParameters;
            }

            set
            {
                encryptSystemRequestParameters = value;
            }
        }

        public bool? IsBasicPanel
        {
            get;
            set;
        }

        /// <summary>
        /// denotes whether a survey may use a query string parameter named 'QID' to specify the question ID for general question/answer links
        /// </summary>
        public bool DisableQIDRequestParameter
        {
            get
            {
                return disableQIDRequestParameter;
            }

            set
            {
                disableQIDRequestParameter = value;
            }
        }

	    public bool IsPoll
	    {
            get;
            set;
	    }

		public bool EnforceHttps
		{
			get
			{
				return enforceHttps;
			}

			set
			{
				enforceHttps = value;
			}
		}

		public bool ExternalTestEnabled
		{
			get { return externalTestEnabled; }
			set { externalTestEnabled = value; }
		}


		public string ExternalTestKey
		{
			get { return externalTestKey; }
			set { externalTestKey = value; }
		}

		public string ExternalQuickTestKey
		{
			get { return externalQuickTestKey; }
            set { externalQuickTestKey = value; }
		}

        /// <summary>
        /// Denotes whether to use old rendering features or new features
        /// </summary>
        public SurveyLogicModeType SurveyLogicMode
        {
            get { return surveyLogicMode; }
            set { surveyLogicMode = value; }
        }

		#region Answer images
		/// <summary>
		/// True when answer images are enabled in survey publication
		/// </summary>
		public bool AnswerImageEnabled
		{
			get { return _answerImageEnabled; }
			set { _answerImageEnabled = value; }
		}

		/// <summary>
		/// Default answer image radio button
		/// </summary>
		public string AnswerImageDefaultRadioButton
		{
			get { return _answerImageDefaultRadioButton; }
			set { _answerImageDefaultRadioButton = value; }
		}

		/// <summary>
		/// Answer image on over state
		/// </summary>
		public string AnswerImageOverRadioButton
		{
			get { return _answerImageOverRadioButton; }
			set { _answerImageOverRadioButton = value; }
		}

		/// <summary>
		/// Answer image on selected state
		/// </summary>
		public string AnswerImageSelectedRadioButton
		{
			get { return _answerImageSelectedRadioButton; }
			set { _answerImageSelectedRadioButton = value; }
		}

		/// <summary>
		/// Default answer image checkbox button
		/// </summary>
		public string AnswerImageDefaultCheckBox
		{
			get { return _answerImageDefaultCheckBox; }
			set { _answerImageDefaultCheckBox = value; }
		}
		/// <summary>
		/// Answer image on over state
		/// </summary>
		public string AnswerImageOverCheckBox
		{
			get { return _answerImageOverCheckBox; }
			set { _answerImageOverCheckBox = value; }
		}

		/// <summary>
		/// Answer image on selected state
		/// </summary>
		public string AnswerImageSelectedCheckBox
		{
			get { return _answerImageSelectedCheckBox; }
			set { _answerImageSelectedCheckBox = value; }
		}

		/// <summary>
		/// Checkbox height
		/// </summary>
		public int AnswerImageHeightCheckBox
		{
			get { return _answerImageHeightCheckBox;}
			set { _answerImageHeightCheckBox = value;}
		}

		/// <summary>
		/// Checkbox width
		/// </summary>
		public int AnswerImageWidthCheckBox
		{
			get { return _answerImageWidthCheckBox; }
			set { _answerImageWidthCheckBox = value; }
		}

		/// <summary>
		/// Radio button height
		/// </summary>
		public int AnswerImageHeightRadioButton
		{
			get { return _answerImageHeightRadioButton; }
			set { _answerImageHeightRadioButton = value; }
		}

		/// <summary>
		/// Radio button width
		/// </summary>
		public int AnswerImageWidthRadioButton
		{
			get { return _answerImageWidthRadioButton; }
			set { _answerImageWidthRadioButton = value; }
		}


		#endregion
		public bool HtmlEncodePipingExpressions
		{
			get { return htmlEncodePipingExpressions; }
			set { htmlEncodePipingExpressions = value; }
		}

        /// <summary>
        /// Defaults to true, unlike the other flags, which start as false.
        /// </summary>
        private bool hasAdvancedWiFeatures = true;

        public bool HasAdvancedWiFeatures
        {
            get { return hasAdvancedWiFeatures;  }
            set { hasAdvancedWiFeatures = value; }
        }
	    public bool RequireXssSafeInput
	    {
            get { return requireXssSafeInput; }
            set { requireXssSafeInput = value; }
        }

        /// <summary>
        /// When set to <c>false</c> GET requests are allowed even if query string contains the parameters from the list:
        /// save_progress, sysDS, hhc, QID and pipingId  
        /// </summary>
	    public bool AllowPostRequestsForRespondentLinks
        {
            get;
            set;
        }

		public bool ContinueLinkEnabled
		{
			get { return continueLinkEnabled; }
			set { continueLinkEnabled = value; }
		}

		public ArrayList Languages
		{
			get { return languages; }
			set { languages = value; }
		}

		public Hashtable LanguageTexts
		{
			get { return languageTexts; }
			set { languageTexts = value; }
		}

		public bool RadioButtons
		{
			get {
				return radioButtons;
			} set {
				  radioButtons = value;
			}

		}

		public bool Accessibility
		{
			get {
				return accessibility;
			} set {
				accessibility = value;
			}

		}
		public bool ErrorPrefix
		{
			get {
				return errorPrefix;
			} set {
				errorPrefix = value;
			}

		}

		public SurveyTransactionType TransactionType
		{
			get { return transactionType; }
			set { transactionType = value; }
		}

		public bool ReusableDBSupport
		{
			get { return reusableDBSupport; }
			set { reusableDBSupport = value; }
		}

		public bool EnforceVersion
		{
			get { return m_EnforceVersion; }
			set { m_EnforceVersion = value; }
		}

		public bool OptimizedDatabaseFormat
		{
			get { return m_OptimizedDatabaseFormat; }
			set { m_OptimizedDatabaseFormat = value; }
		}

		/// <summary>
		/// This is a static value shared by all surveys; changing it affects every instance in the
		/// process.
		/// </summary>
		public static int MaxAnswersInDynamicAnswerLists = 100;

		/// <summary>
		/// The map is created with the object and has no setter; callers fill the same instance.
		/// </summary>
		private Hashtable encodingMap = new Hashtable();

        public bool PanelistRegistrationSurvey
        {
            get { return panelistRegistrationSurvey; }
            set { panelistRegistrationSurvey = value; }
        }
		public bool UseNewRenderer
		{
			get { return useNewRenderer; }
			set { useNewRenderer = value; }
		}
        public bool LabelClick
		{
			get { return labelClick; }
			set { labelClick = value; }
		}
        public bool ErrorArea
		{
			get { return errorArea; }
			set { errorArea = value; }
		}
		public bool DisableValidationBanner
		{
			get { return disableValidationBanner; }
			set { disableValidationBanner = value; }
		}
		public bool SetFirstControlFocus
		{
			get { return setFirstControlFocus; }
			set { setFirstControlFocus = value; }
		}

		public LangObj HelpText
		{
			get { return helpText; }
			set { helpText = value; }
		}

		public bool AutoNext
		{
			get { return autoNext; }
			set { autoNext = value; }
		}

		public bool TabOnEnterKey
		{
			get { return tabOnEnterKey; }
			set { tabOnEnterKey = value; }
		}

        public bool GridErrorHighlight
        {
            get { return _GridErrorHighlight; }
            set { _GridErrorHighlight = value; }
        }

        /// <summary>
        /// There is no setter, so this always stays true.
        /// </summary>
        private bool _enableDragDropOnTouch = true;

        /// <summary>
        /// Read-only and always true.
        /// </summary>
        public bool EnableDragDropOnTouch
        {
            get { return _enableDragDropOnTouch; }
        }

		public string Logo
		{
			get { return logo; }
			set { logo = value; }
		}

		public LangObj HelpLink
		{
			get { return helpLink; }
			set { helpLink = value; }
		}

		/// <summary>
		/// Languages and the help and end texts start as empty objects, so they are not null unless
		/// set to null; EndLink has no initializer and starts null.
		/// </summary>
		private ArrayList languages = new ArrayList();
		public LangObj title = new LangObj();
		private LangObj helpLink = new LangObj();
		private LangObj helpText = new LangObj();
		public LangObj EndText
		{
			get { return endText; }
			set { endText = value; }
		}

		public LangObj EndLink
		{
			get { return endLink; }
			set { endLink = value; }
		}

		private LangObj endText = new LangObj();

		public bool PublicSurvey
		{
			get { return publicSurvey; }
			set { publicSurvey = value; }
		}

		public bool SingleSignOn
		{
			get { return singleSignOn; }
			set { singleSignOn = value; }
        }

        public bool SingleSignOnFallback
        {
            get { return singleSignOnFallback; }
            set { singleSignOnFallback = value; }
        }

        /// <summary>
        /// true if the question naire should use a specfic identity provider
        /// 
        /// </summary>
        public bool UseSingleSignOnIdentityProvider
        {
            get;
            set;
        }

        /// <summary>
        /// If <see cref="UseSingleSignOnIdentityProvider"/> is true, denotes the specific identity provider that this questionnaire uses
        /// </summary>
        public string SingleSignOnProviderId
        {
            get;
            set;
        }


        public bool ExternalRespondents
        {
            [System.Diagnostics.DebuggerStepThrough]get { return externalRespondents; }
            set { externalRespondents = value; }
        }
        
        /// <summary>
        /// true if a website should prevent frames on Edit survey
        /// </summary>
        public bool FrameBreaker
	    {
            get;
            set;
	    }

		public bool OnlyUserId
		{
			get { return onlyUserId; }
			set { onlyUserId = value; }
		}

		public bool ProgressBar
		{
			get { return progressBar; }
			set { progressBar = value; }
		}


		public string ErrorRecipient
		{
			get
			{
				return errorRecipient;
			}
			set
			{
				errorRecipient = value;
			}
		}

		public int DefaultLang
		{
			get
			{
				return defaultLang;
			}
			set
			{
				defaultLang = value;
			}
		}


		public string Description
		{
			get
			{
				return description;
			}
			set
			{
				description = value;
			}
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public bool AllowModifyComplete
		{
			get
			{
				return allowModifyComplete;
			}
			set
			{
				allowModifyComplete = value;
			}
		}

		public bool AllowModify
		{
			get
			{
				return allowModify;
			}
			set
			{
				allowModify = value;
			}
		}

		public bool Login
		{
			get
			{
				return login;
			}
			set
			{
				login = value;
			}
		}

		public bool ValidateOtherSpecify
		{
			get
			{
				return validateOtherSpecify;
			}
			set
			{
				validateOtherSpecify = value;
			}
		}

		public bool ValidateRanked
		{
			get
			{
				return validateRanked;
			}
			set
			{
				validateRanked = value;
			}
		}

		public bool ValidateExclusivity
		{
			get
			{
				return validateExclusivity;
			}
			set
			{
				validateExclusivity = value;
			}
		}

		public bool ValidateRequired
		{
			get
			{
				return validateRequired;
			}
			set
			{
				validateRequired = value;
			}
		}

		public bool GenerateBackButton
		{
			get
			{
				return generateBackButton;
			}
			set
			{
				generateBackButton = value;
			}
		}

		public bool Editor
		{
			get
			{
				return editor;
			}
			set
			{
				editor = value;
			}
		}

        public bool Popup
		{
			get
			{
				return popup;
			}
			set
			{
                popup = value;
			}
		}

    	/// <summary>
		/// If true continues from the question reached, rather than continuing from the beginning of the questionnaire
		/// </summary>
		public bool ContinueFromQuestionReached
		{
			get;
            set;
		}

		/// <summary>
		/// If true, some web interviewing screens will include hidden field = AddToDB=false 
		/// </summary>
		public bool DoNotCreateDatabaseRowOnInitialRequest
		{
			get;
            set;
		}

		public FSMTargets Target
		{
			get
			{
				return target;
			}
			set { target = value; }
		}

		public Hashtable EncodingMap
		{
			get { return encodingMap; }
		}

		public int QuestionnaireVersion
		{
			get { return questionnaireVersion; }
			set { questionnaireVersion = value; }
		}

		public string EnterprisePanelId
		{
			get { return enterprisePanelId; }
			set { enterprisePanelId = value; }
		}

		public bool DisplayPrecodesInCAPI
		{
			get { return displayPrecodesInCAPI; }
			set { displayPrecodesInCAPI = value;}
		}

		public bool DisplayPrecodesInCATI
		{
			get { return displayPrecodesInCATI; }
			set { displayPrecodesInCATI = value; }
		}

        public int DialMode
        {
            get { return dialMode; }
            set { dialMode = value; }
        }

        public int CompanyId
	    {
	        get { return companyId; }
            set { companyId = value; }
	    }

        /// <summary>
        /// Denotes whether browser "back" should be overridden
        /// </summary>
	    public bool OverrideBrowserBack
	    {
            get;
            set;
	    }



        /// <summary>
        /// A collection of timestamps denoting when question that hit quotas were viewed (prior to filling out and answering the question)
        /// </summary>
        public List<Quota> ChartQuotaStore
        {
            // Unlike OptimisticQuotas, this getter returns null until it is set.
            [System.Diagnostics.DebuggerStepThrough]get { return chartQuotaStore; }
            set { chartQuotaStore = value; }
        }

        public int OptimisticQuotaTimeout
        {
            [System.Diagnostics.DebuggerStepThrough]get { return optimisticQuotaTimeout; }
            set { optimisticQuotaTimeout = value; }
        }

        public bool OverrideOptimisticQuotaTimeout
        {
            [System.Diagnostics.DebuggerStepThrough]get { return overrideOptimisticQuotaTimeout; }
            set { overrideOptimisticQuotaTimeout = value; }
        }

        /// <summary>
        /// Reading this never returns null: a new empty list is created on first read if none was
        /// set, but a later set to null starts that again.
        /// </summary>
        public List<Quota> OptimisticQuotas
	    {
            [System.Diagnostics.DebuggerStepThrough]get { return optimisticQuotas ?? (optimisticQuotas = new List<Quota>()); }
            set { optimisticQuotas = value; }
	    }

        public bool OpenEndedReviewEnabled
        {
            [System.Diagnostics.DebuggerStepThrough]get { return openEndedReviewEnabled; }
            set { openEndedReviewEnabled = value; }
        }

        public bool EnableSchedulingForWebInterviewing
        {
            [System.Diagnostics.DebuggerStepThrough]get { return enableSchedulingForWebInterviewing; }
            set { enableSchedulingForWebInterviewing = value; }
        }


        /// <summary>
        /// Dictionary of StaticDynamicElement custom resource names and texts
        /// </summary>
        public Dictionary<string, LangObj> CustomResources
        {
            get;
            set;
        }

        /// <summary>
        /// The full 'domain' of the survey - used for session cookies and relative URL sub directories 
        /// </summary>
        public string SurveyDomainUrl
        {
            get;
            set;
        }

        /// <summary>
        /// if <c>true</c>, load-balanced URLs include the full domain name when registering with the survey router.  
        /// </summary>
	    public bool IsRegisteredInSurveyRouter
	    {
            [System.Diagnostics.DebuggerStepThrough]get { return isRegisteredInSurveyRouter; }
            set { isRegisteredInSurveyRouter = value; }
        }

        /// <summary>
        /// Determines whether the survey browser title will display the survey name, or only display the question title.
        /// </summary>
        public bool DontShowSurveyNameInBrowserTitle
        {
            get;
            set;
        }

        /// <summary>
        /// Determines whether choices within select-one, select-many, and integertable questions will have their order randomized on a per-question and per-respondent basis.  
        /// </summary>
	    public bool EnablePerQuestoinAnswersRandomization
        {
            get;
            set;
        }

        /// <summary>
        /// The number of days in which an invitation remains valid 
        /// </summary>
        public int? RespondentExpirationDays
        {
            get;
            set;
        }

        /// <summary>
        /// The date and time up to which the link to the survey is valid
        /// </summary>
        public DateTime? SurveyExpirationDate
        {
            get;
            set;
        }

        /// <summary>
        /// Determines how html entities will be encoded client-side for data longer than 4000 bytes.
        /// </summary>
        public HandlingOfOversizedTexts HandlingOfOversizedTexts
        {
            get;
            set;
        }

        /// <summary>
        /// Determines how html entities will be encoded when a precode coded on client-side not found on server-side.
        /// </summary>
        public HandlingOfUndefinedPrecodes HandlingOfUndefinedPrecodes
        {
            get;
            set;
        }

        /// <summary>
        /// Determines how html entities will be encoded client-side for valid numeric data.
        /// </summary>
        public HandlingOfInvalidNumericData HandlingOfInvalidNumericData
        {
            get;
            set;
        }

        /// <summary>
        /// Denotes inline survey settings
        /// </summary>
	    public InlineSurveyCookieType InlineSurveyCookie 
	    {
            get;
            set;
	    }

        /// <summary>
        /// Denotes inline survey cookie expiration
        /// </summary>
        public int InlineSurveyCookieExpiration
	    {
            get;
            set;
	    }
        /// <summary>
        /// Denotes inline survey cookie name
        /// </summary>
        public string InlineSurveyCookieName
        {
            get;
            set;
        }

	    public bool InlineSurveyEnabled
	    {
            get;
            set;
	    }

        public int InlineSurveyFrequency
        {
            get;
            set;
        }

	    public bool InlineSurveyUseOverlay
	    {
            get;
            set;
	    }

        public string InlineSurveyOverlayOpacity
	    {
            get;
            set;
	    }
        public string InlineSurveyWidth
	    {
            get;
            set;
	    }

        public bool HideBackgroundVariablesInTestMode
        {
            get;
            set;
        }
        public bool HidePanelVariablesInTestMode
        {
            get;
            set;
        }
        public bool HideHiddenVariablesInTestMode
        {
            get;
            set;
        }

        /// <summary>
        /// Denotes whether questions should be rendered one per page, even if the questionnaire is otherwise configured to display a number of pages per survey, and a number of questions per page
        /// </summary>
	    public bool OneQuestionPerPage
	    {
	        get; 
            set;
	    }

        /// <summary>
        /// The type of client-side script to generate.
        /// </summary>
        public SurveyScriptCodeType ScriptCodeType
        {
            get;
            set;
        }

         public bool DisableTestNavigator
        {        
            get;
        
            set;
        
        }


        public InterceptSurveySettings InterceptSurveySettings  
        {
            get;
            set;
        }

	     /// <summary>
	     /// Determines whether to use local time in javascript engine on the client. Use server time by default.
	     /// </summary>
	    public bool UseLocalTimeInJavascriptEngine 
	     {
             get;
             set; 
	     }

        /// <summary>
        /// Denotes the self completion app
        /// </summary>
        public string SelfCompletionApp
	     {
             get;
             set; 
	     }


        /// <summary>
        /// if <c>true</c>, self completion does not limit the respondent to one complete.  If <c>false</c>, self completions limit the respondent to one complete. 
        /// </summary>
        public bool SelfCompletionMultiCompletes
	    {
            get;
            set;
	    }

        public string RenderingVersion
        {
            get;
            set;
        }
	    public bool IsPulseSurvey
	    {
	        get;
	        set;
	    }

	    public bool BypassInterviewCompletePage
	    {
	        get;
	        set;
	    }

	}
}
