/*
 * Holds the serializable display options of a mobile survey layout: background images, top bar,
 * paging and progress bar switches, three font styles, theme, custom CSS, logos and custom header
 * and footer. Almost every property only reads or writes its backing field, and the defaults come
 * from the field initializers. The one exception is ThemeId, which turns a stored URN into its
 * entity id when read. MobileLayoutFontSettings is the bold, italic, underline, colour and size
 * record used by the title, text and answer fonts.
 */
using System;
using static Tortebex.Lormenia.LormeniaConstants;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Framework.Node;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts
{
    [Serializable]
    public class MobileLayoutSettings
    {
        /// <summary>
        /// The three background image URLs start as empty strings rather than null. The logo URLs,
        /// theme name and id, and external CSS URI have no initializer, so they start as null.
        /// </summary>
        private string _genericBackgroundImageUrl = "";
        private string _touchPortraitBackgroundImageUrl = "";
        private string _touchLandscapeBackgroundImageUrl = "";

        /// <summary>
        /// A new instance starts with the top bar visible, navigation buttons on the top bar, the
        /// touch question title visible and one question per page. Every other switch in this block
        /// starts false.
        /// </summary>
        private bool _topBarVisible = true;
        private bool _topBarFixed = false;
        private bool _autoNext = false;
        private bool _navigationButtonsOnTopBar = true;
        private bool _touchQuestionTitleVisible = true;
        private bool _genericQuestionTitleVisible = false;
        private bool _progressBarTopVisible = false;
        private bool _progressBarBottomVisible = false;
        private bool _oneQuestionPerPage = true;
        private bool _singlePageGrids = false;

        private string _customFontFamily = "";
        /// <summary>
        /// Each font record is created here, so TitleFont, TextFont and AnswerFont are non-null
        /// unless a caller assigns null through the setter.
        /// </summary>
        private MobileLayoutFontSettings _titleFont = new MobileLayoutFontSettings();
        private MobileLayoutFontSettings _textFont = new MobileLayoutFontSettings();
        private MobileLayoutFontSettings _answerFont = new MobileLayoutFontSettings();

        /// <summary>
        /// This field has no initializer, so it holds the enum's zero value until FontFamily is
        /// set.
        /// </summary>
        private MobileLayoutFontFamilyType _fontFamily;

        private bool _projectSpecific=false;

        private bool _surveyLayoutSpecific = false;

        private string _themeName ;
        private string _themeId ;
        private string _customCss = string.Empty;
        private bool _customCssEnabled = false;

        private string _externalCssUri;

        private string _genericLogoUrl;
        private string _touchLogoUrl;
        
        public string GenericBackgroundImageUrl
        {
            get { return this._genericBackgroundImageUrl; }
            set { this._genericBackgroundImageUrl = value; }
        }

        public string TouchPortraitBackgroundImageUrl
        {
            get { return this._touchPortraitBackgroundImageUrl; }
            set { this._touchPortraitBackgroundImageUrl = value; }
        }

        public string TouchLandscapeBackgroundImageUrl
        {
            get { return this._touchLandscapeBackgroundImageUrl; }
            set { this._touchLandscapeBackgroundImageUrl = value; }
        }

        public bool TopBarVisible
        {
            get { return this._topBarVisible; }
            set { this._topBarVisible = value; }
        }

        public bool TopBarFixed
        {
            get { return this._topBarFixed; }
            set { this._topBarFixed = value; }
        }

        public bool AutoNext 
        {
            get { return this._autoNext; }
            set { this._autoNext = value; }
        }

        public bool NavigationButtonsOnTopBar
        {
            get { return this._navigationButtonsOnTopBar; }
            set { this._navigationButtonsOnTopBar = value; }
        }

        public bool TouchQuestionTitleVisible
        {
            get { return this._touchQuestionTitleVisible; }
            set { this._touchQuestionTitleVisible = value; }
        }

        public bool GenericQuestionTitleVisible
        {
            get { return this._genericQuestionTitleVisible; }
            set { this._genericQuestionTitleVisible = value; }
        }

        public bool ProgressBarTopVisible
        {
            get { return this._progressBarTopVisible; }
            set { this._progressBarTopVisible = value; }
        }

        public bool ProgressBarBottomVisible
        {
            get { return this._progressBarBottomVisible; }
            set { this._progressBarBottomVisible = value; }
        }

        public bool OneQuestionPerPage
        {
            get { return this._oneQuestionPerPage; }
            set { this._oneQuestionPerPage = value; }
        }

        /// <summary>
        /// each grid layout will be displayed on single page
        /// </summary>
        public bool SinglePageGrids
        {
            get { return this._singlePageGrids; }
            set { this._singlePageGrids = value; }
        }

        public MobileLayoutFontFamilyType FontFamily
        {
            get { return this._fontFamily; }
            set { this._fontFamily = value; }
        }

        public string CustomFontFamily
        {
            get { return this._customFontFamily; }
            set { this._customFontFamily = value; }
        }

        public MobileLayoutFontSettings TitleFont
        {
            get { return this._titleFont; }
            set { this._titleFont = value; }
        }

        public MobileLayoutFontSettings TextFont
        {
            get { return this._textFont; }
            set { this._textFont = value; }
        }

        public MobileLayoutFontSettings AnswerFont
        {
            get { return this._answerFont; }
            set { this._answerFont = value; }
        }

        public bool ProjectSpecific
        {
            get { return this._projectSpecific; }
            set { this._projectSpecific = value; }
        }

        public bool SurveyLayoutSpecific
        {
            get { return this._surveyLayoutSpecific; }
            set { this._surveyLayoutSpecific = value; }
        }

        public string ThemeName
        {
            get { return this._themeName; }
            set { this._themeName = value; }
        }

        public string ThemeId
        {
            // The value read can differ from the value written. If the stored text parses as a
            // LormeniaUrn, only its EntityId comes back; text that does not parse is returned
            // unchanged.
            get 
            {
                LormeniaUrn themeIdAsUrn;
                if (LormeniaUrn.TryParse((string)_themeId, out themeIdAsUrn))
                    return (string)themeIdAsUrn.EntityId;
                return _themeId;
            }
            set 
            { 
                // The setter stores the raw value without parsing, so the URN is resolved again on
                // every read.
                this._themeId = value; 
            }
        }

        public string CustomCss
        {
            get { return this._customCss; }
            set { this._customCss = value; }
        }

        public bool CustomCssEnabled
        {
            get { return this._customCssEnabled; }
            set { this._customCssEnabled = value; }
        }
       
        public string ExternalCssUri
        {
            get { return this._externalCssUri; }
            set { this._externalCssUri = value; }
        }

        public string GenericLogoUrl
        {
            get { return this._genericLogoUrl; }
            set { this._genericLogoUrl = value; }
        }

        public string TouchLogoUrl
        {
            get { return this._touchLogoUrl; }
            set { this._touchLogoUrl = value; }
        }

        /// <summary>
        /// These auto-properties have no initializers, so the flags start false and the header and
        /// footer texts start null.
        /// </summary>
        public bool CustomHeaderEnabled { get; set; }
        public XlatStr CustomHeader { get; set; }

        public bool CustomFooterEnabled { get; set; }
        public XlatStr CustomFooter { get; set; }
    }

    /// <summary>
    /// Per-font style record. The flags start false, and colour, size and unit start as empty
    /// strings.
    /// </summary>
    [Serializable]
    public class MobileLayoutFontSettings
    {
        private bool _bold;
        private bool _italic;
        private bool _underline;

        public bool Bold
        {
            get { return this._bold; }
            set { this._bold = value; }
        }

        public bool Italic
        {
            get { return this._italic; }
            set { this._italic = value; }
        }

        public bool Underline
        {
            get { return this._underline; }
            set { this._underline = value; }
        }

        private string _color = "";
        public string Color
        {
            get { return this._color; }
            set { this._color = value; }
        }

        /// <summary>
        /// The size and its unit are kept as two separate unvalidated strings, so combining them
        /// into a usable size is up to the code that reads them.
        /// </summary>
        private string _fontSize = "";
        public string FontSize
        {
            get { return this._fontSize; }
            set { this._fontSize = value; }
        }

        private string _fontSizeUnit = "";
        public string FontSizeUnit
        {
            get { return this._fontSizeUnit; }
            set { this._fontSizeUnit = value; }
        }
    }
}
