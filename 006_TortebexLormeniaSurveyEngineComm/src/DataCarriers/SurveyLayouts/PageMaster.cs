/*
 * Holds the page-level template for a survey. Through the base class, the constructor creates two
 * entry elements (body and title) and fourteen placeholder definitions, and read-only properties
 * return each one by its constant key. Plain settings sit alongside them: document type, styles,
 * meta tags, attributes, fonts, header, and a default layout name for each question type.
 * FindQuestionLayoutNameByType maps a question kind onto one of those default names. The style
 * sheet and external file properties return an explicitly set layout element when there is one,
 * and otherwise build a fresh element from a stored string on every read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts.PageHeader;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts
{
	[Serializable]
	public class PageMaster : SubstitutionBase, INavigationContainer, IProgressbarContainer, IStartupScript
	{
		#region Fields

		/// <summary>
		/// Keys for the entry elements. A key must also be listed in EntryElementNames, because
		/// otherwise InitElements never creates it and its property returns null.
		/// </summary>
		private const string ElementTagPageMasterBody = "body";
		private const string ElementTagTitle = "title";

		/// <summary>
		/// Keys for the placeholder definitions. Each constant must appear in SubstituteEntryNames,
		/// or its definition is never created and the matching property below returns null.
		/// </summary>
		private const string SubstitutionTagStrippedPageHeaderText = "STRIPPED_PAGE_HEADER_TEXT";
		private const string SubstitutionTagSurveyName = "SNAME";
		private const string SubstitutionTagStrippedSurveyName = "SSNAME";
		private const string SubstitutionTagPoweredBy = "POWEREDBY";
		private const string SubstitutionTagHelp = "HELP";
		private const string SubstitutionTagLogo = "LOGO";
		private const string SubstitutionTagPageTitle = "PAGETITLE";
		private const string SubstitutionTagNavigation = "NAVCTL";
		private const string SubstitutionTagNavigationBack = "NAVBACK";
		private const string SubstitutionTagNavigationNext = "NAVNEXT";
		private const string SubstitutionTagError = "GERROR";
		private const string SubstitutionTagProgressbar = "PBAR";
		private const string SubstitutionTagContinueLink = "CLINK";
		private const string SubstitutionTagPageArea = "PAREA";

		/// <summary>
		/// Passed to InitElements by the constructor. Order does not matter, because each name only
		/// becomes a hashtable key.
		/// </summary>
		private static readonly string[] EntryElementNames = new string[] {ElementTagPageMasterBody, ElementTagTitle};

		/// <summary>
		/// Fourteen placeholder names. Each PageMaster instance gets its own empty definition for
		/// every one of them.
		/// </summary>
		private static readonly string[] SubstituteEntryNames = new string[]
			{
				SubstitutionTagSurveyName, SubstitutionTagHelp, SubstitutionTagLogo, SubstitutionTagNavigation, SubstitutionTagNavigationBack,
				SubstitutionTagNavigationNext, SubstitutionTagError, SubstitutionTagPageTitle, SubstitutionTagProgressbar, SubstitutionTagContinueLink,
				SubstitutionTagPageArea, SubstitutionTagPoweredBy, SubstitutionTagStrippedSurveyName, SubstitutionTagStrippedPageHeaderText
			};

		private string name;
		private string entId;
		private DocumentType documentType;
		/// <summary>
		/// When this is non-null, ExternalStyleSheet returns it instead of building an element from
		/// externalStyleSheet.
		/// </summary>
		private SurveyLayoutElement externalStyleSheetXlat;

		private XlatStr _startupScript;
		private SurveyLayoutElement externalFileXlat;
		private string customCSS;
		private string customDocumentType;
		private string defaultPoweredByStyleName;
		private bool hasPoweredByOverride;
		private ArrayList metaTags;
		private string bodyAttributes;
		private string bodyStyleName;
		private string htmlAttributes;
		/// <summary>
		/// The default layout names start as empty strings, not null. As a result,
		/// FindQuestionLayoutNameByType returns an empty string for an unset type, unless a caller
		/// has assigned null through a setter.
		/// </summary>
		private string defaultInfoLayoutName = String.Empty;
		private string defaultOpenLayoutName = String.Empty;
		private string defaultSingleLayoutName = String.Empty;
		private string defaultMultiLayoutName = String.Empty;
		private string defaultGridLayoutName = String.Empty;
		private string defaultGrid3DLayoutName = String.Empty;
		/// <summary>
		/// Plain-string fallbacks, read by ExternalStyleSheet and ExternalFile only when no layout
		/// element has been set.
		/// </summary>
		private string externalStyleSheet = String.Empty;
		private string externalFile = String.Empty;
		private int pageAreaColumns;
		private bool pageAreaVerticalDirection;
		private bool removeTheadTag;
		private bool isAccessibilityEnabled;
		private bool newestVersionOfIE;

		#endregion

		#region Constructors

		/// <summary>
		/// Creates every entry element and placeholder definition up front, so for an instance
		/// built here the element properties never return null.
		/// </summary>
		public PageMaster()
		{
			InitElements(EntryElementNames, SubstituteEntryNames);
		}

		#endregion

		#region Properties

		public string DefaultOpenLayoutName
		{
			get => defaultOpenLayoutName;
            set => defaultOpenLayoutName = value;
        }

		public string DefaultSingleLayoutName
		{
			get => defaultSingleLayoutName;
            set => defaultSingleLayoutName = value;
        }

		public string DefaultMultiLayoutName
		{
			get => defaultMultiLayoutName;
            set => defaultMultiLayoutName = value;
        }

		public string DefaultGridLayoutName
		{
			get => defaultGridLayoutName;
            set => defaultGridLayoutName = value;
        }

		public string DefaultGrid3DLayoutName
		{
			get => defaultGrid3DLayoutName;
            set => defaultGrid3DLayoutName = value;
        }

		public string DefaultInfoLayoutName
		{
			get => defaultInfoLayoutName;
            set => defaultInfoLayoutName = value;
        }

		public string Name
		{
			get => name;
            set => name = value;
        }

		public string EntityId
		{
			get => entId;
            set => entId = value;
        }

		public DocumentType DocumentType
		{
			get => documentType;
            set => documentType = value;
        }

		public SurveyLayoutElement ExternalStyleSheet
		{
			// Returns the stored element when one is set. Otherwise it builds a new element on
			// each read from externalStyleSheet with every '^' removed; for example, "a^b.css"
			// becomes one part, "ab.css". An empty string gives an element with no parts, whose
			// IsEmpty is true. Changes made to a built element are lost, because it is never
			// stored.
			get
			{
				if (externalStyleSheetXlat != null)
					return externalStyleSheetXlat;
				var element = new SurveyLayoutElement();
				if (!string.IsNullOrEmpty(externalStyleSheet))
					element.AddPart(externalStyleSheet.Replace("^", String.Empty));
				return element;
			}
			// Setting null brings back the string-based fallback in the getter.
			set => externalStyleSheetXlat = value;
        }

		public XlatStr StartupScript
		{
			get => _startupScript;
            set => _startupScript = value;
        }

		public SurveyLayoutElement ExternalFile
		{
			// Uses the same rule as ExternalStyleSheet: a set element wins, otherwise a fresh
			// element is built from externalFile with its '^' characters removed.
			get
			{
				if (externalFileXlat != null)
					return externalFileXlat;
				var element = new SurveyLayoutElement();
				if(!String.IsNullOrEmpty(externalFile))
					element.AddPart(externalFile.Replace("^", String.Empty));
				return element;
			}
			set => externalFileXlat = value;
        }

		public string CustomCSS
		{
			get => customCSS;
            set => customCSS = value;
        }

		public string CustomDocumentType
		{
			get => customDocumentType;
            set => customDocumentType = value;
        }

		public string DefaultPoweredByStyleName
		{
			get => defaultPoweredByStyleName;
            set => defaultPoweredByStyleName = value;
        }

		public bool HasPoweredByOverride
		{
			get => hasPoweredByOverride;
            set => hasPoweredByOverride = value;
        }

		/// <summary>
		/// Has no initializer, so it stays null until assigned.
		/// </summary>
		public List<FontSettings> Fonts
		{
			get;
			set;
		}

		/// <summary>
		/// An untyped list that stays null until assigned; the shown code puts no limit on what it
		/// holds.
		/// </summary>
		public ArrayList MetaTags
		{
			get => metaTags;
            set => metaTags = value;
        }

		public string BodyAttributes
		{
			get => bodyAttributes;
            set => bodyAttributes = value;
        }

		public string BodyStyleName
		{
			get => bodyStyleName;
            set => bodyStyleName = value;
        }

		public string HtmlAttributes
		{
			get => htmlAttributes;
            set => htmlAttributes = value;
        }

		/// <summary>
		/// Stored as given; nothing here checks the range of the column count.
		/// </summary>
		public int PageAreaColumns
		{
			get => pageAreaColumns;
            set => pageAreaColumns = value;
        }

		public bool PageAreaVerticalDirection
		{
			get => pageAreaVerticalDirection;
            set => pageAreaVerticalDirection = value;
        }

		public bool RemoveTheadTag
		{
			get => removeTheadTag;
            set => removeTheadTag = value;
        }

		public bool IsAccessibilityEnabled
		{
			get => isAccessibilityEnabled;
            set => isAccessibilityEnabled = value;
        }

		public bool NewestVersionOfIE
		{
			get => newestVersionOfIE;
            set => newestVersionOfIE = value;
        }

		/// <summary>
		/// Page master compiled body.
		/// </summary>
		public SurveyLayoutElement PageMasterBody => GetEntryElement(ElementTagPageMasterBody);

		/// <summary>
		/// Page title text.
		/// </summary>
		public SurveyLayoutElement Title => GetEntryElement(ElementTagTitle);

		/// <summary>
		/// Stripped page header text placeholder definition.
		/// </summary>
		public SurveyLayoutPlaceholderDefinition StrippedPageHeaderText => GetSubstitutionElement(SubstitutionTagStrippedPageHeaderText);

		/// <summary>
		/// Page title text placeholder definition.
		/// </summary>
		public SurveyLayoutPlaceholderDefinition PageTitle => GetSubstitutionElement(SubstitutionTagPageTitle);

		/// <summary>
		/// Survey name placeholder definition.
		/// </summary>
		public SurveyLayoutPlaceholderDefinition SurveyName => GetSubstitutionElement(SubstitutionTagSurveyName);

		/// <summary>
		/// Stripped survey name placeholder definition.
		/// </summary>
		public SurveyLayoutPlaceholderDefinition StrippedSurveyName => GetSubstitutionElement(SubstitutionTagStrippedSurveyName);

		/// <summary>
		/// Powered by placeholder definition.
		/// </summary>
		public SurveyLayoutPlaceholderDefinition PoweredBy => GetSubstitutionElement(SubstitutionTagPoweredBy);
		
		/// <summary>
		/// Help text placeholder definition.
		/// </summary>
		public SurveyLayoutPlaceholderDefinition Help => GetSubstitutionElement(SubstitutionTagHelp);
		
		/// <summary>
		/// Logo image placeholder definition.
		/// </summary>
		public SurveyLayoutPlaceholderDefinition Logo => GetSubstitutionElement(SubstitutionTagLogo);
		
		/// <summary>
		/// Navigation controls place holder definition
		/// </summary>
		public SurveyLayoutPlaceholderDefinition Navigation => GetSubstitutionElement(SubstitutionTagNavigation);

		/// <summary>
		/// Back navigation placeholder definition.
		/// </summary>
		public SurveyLayoutPlaceholderDefinition NavigationBack => GetSubstitutionElement(SubstitutionTagNavigationBack);

		/// <summary>
		/// Next navigation placeholder definition.
		/// </summary>
		public SurveyLayoutPlaceholderDefinition NavigationNext => GetSubstitutionElement(SubstitutionTagNavigationNext);

		/// <summary>
		/// General error placeholder definition.
		/// </summary>
		public SurveyLayoutPlaceholderDefinition Error => GetSubstitutionElement(SubstitutionTagError);

		/// <summary>
		/// Progressbar placeholder definition.
		/// </summary>
		public SurveyLayoutPlaceholderDefinition Progressbar => GetSubstitutionElement(SubstitutionTagProgressbar);

		/// <summary>
		/// Continue link placeholder definition.
		/// </summary>
		public SurveyLayoutPlaceholderDefinition ContinueLink => GetSubstitutionElement(SubstitutionTagContinueLink);

		/// <summary>
		/// Page area placeholder definition
		/// </summary>
		public SurveyLayoutPlaceholderDefinition PageArea => GetSubstitutionElement(SubstitutionTagPageArea);

		/// <summary>
		/// Style Bundle name property
		/// </summary>
		public string StyleBundleName
		{
			get;
			set;
		}

		/// <summary>
		/// Page header
		/// </summary>
		public PageHeader.PageHeader Header
		{
			get;
			set;
		}

        #endregion

        #region Methods

        /// <summary>
        /// Returns the info layout name for anything that is not a question, whatever type is
        /// passed in. For questions it picks the default name for open text, single, multi, grid or
        /// 3D grid. For example, isQuestion true with QuestionType.Grid returns
        /// DefaultGridLayoutName, while isQuestion false with Grid returns DefaultInfoLayoutName.
        /// </summary>
        public string FindQuestionLayoutNameByType(bool isQuestion, QuestionType type)
        {
            if (!isQuestion)
                return DefaultInfoLayoutName;

            if (type == QuestionType.OpenText)
                return DefaultOpenLayoutName;

            if (type == QuestionType.Single)
                return DefaultSingleLayoutName;

            if (type == QuestionType.Multi)
                return DefaultMultiLayoutName;

            if (type == QuestionType.Grid)
                return DefaultGridLayoutName;

            if (type == QuestionType.Grid3d)
                return DefaultGrid3DLayoutName;

            // Any other QuestionType value has no default layout name here, so callers get an
            // empty string rather than null.
            return String.Empty;
        }

        #endregion
	}
}
