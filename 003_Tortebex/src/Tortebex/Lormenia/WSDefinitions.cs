using System;
using System.Resources;

namespace Tortebex.Lormenia
{
    [Tortebex.Framework.WSIgnore]
    public enum CardSortLabelPosition
    {
        Over,
        Under
    }

    /// <summary>
    /// None is 0, so it is the default value of an unset field.
    /// </summary>
    public enum CatiScheduling
    {
        None,
        Full,
        Simple
    }

    [Tortebex.Framework.WSIgnore]
    public enum ContainerContextType
    {
        Template,
        Project
    }

    /// <summary>
    /// Enum for doctype
    /// </summary>
    [Tortebex.Framework.WSIgnore]
    public enum DocumentType
    {
        /// <summary>
        /// None.
        /// </summary>
        None,
        /// <summary>
        /// XHTML 1.1 Strict.
        /// </summary>
        Xhtml11Strict,
        /// <summary>
        /// XHTML 1.0 Transitional.
        /// </summary>
        Xhtml10Transitional,
        /// <summary>
        /// Html 4.0.
        /// </summary>
        Html40,
        /// <summary>
        /// Html5.
        /// </summary>
        Html5,
        /// <summary>
        /// Custom.
        /// </summary>
        Custom = 99,
        Xhtml,
        Smartphone
    }

    /// <summary>
    /// Users hierarchy nodes sourcce
    /// </summary>
    [Tortebex.Framework.WSIgnore]
    public enum EndUserHierarchyNodesSource
    {
        /// <summary>
        /// Reportal
        /// </summary>
        Reportal,

        /// <summary>
        /// HierarchyManagement (Lormenia 128 and on)
        /// </summary>
        HierarchyManagement
    }

    /// <summary>
    /// The Localized String element interface. 
    /// </summary>
    [Tortebex.Framework.WSIgnore]
    public interface ILocaleStringElement
    {
        /// <summary>
        /// The get localized string value.
        /// </summary>
        /// <param name="language">
        /// The Language id represented by an integer. 
        /// </param>
        /// <returns>
        /// Returns the localized string value.
        /// </returns>
        string GetLocaleStringValue(int language);
    }

    /// <summary>
    /// The Inheritable bool setting enum.
    /// Defines whether a setting is inherited.
    /// </summary>
    [Tortebex.Framework.WSIgnore]
    public enum InheritableBoolSetting
    {
        /// <summary>
        /// The inheritable state is set to inherit.
        /// </summary>
        [System.ComponentModel.Description("Inherit")]
        Inherit,

        /// <summary>
        /// The inheritable state is set to true.
        /// </summary>
        [System.ComponentModel.Description("On")]
        On,

        /// <summary>
        /// The inheritable state is set to false.
        /// </summary>
        [System.ComponentModel.Description("Off")]
        Off
    }

    [Tortebex.Framework.WSIgnore]
    public enum QuestionHtmlStyleType
    {
        Title,
        Text,
        Instruction
    }

    [Tortebex.Framework.WSIgnore]
    public enum ReportBarChartRendererType
    {
        LegacyTableBased,
        DivBased
    }

    [Tortebex.Framework.WSIgnore]
    public enum SliderSkinStyle
    {
        Blank,
        ClassicLight,
        ClassicDark,
        CapsuleLight,
        CapsuleDark,
        RoundLight,
        RoundDark,
        AudioLight,
        AudioDark,
        Default,
        Sam,
        SamDark,
        Capsule,
        Round,
        Audio
    }

    /// <summary>
    /// This is a bit-flag enumeration, so channels combine. For example, Cawi | Cati = 9. Any new
    /// value must be an unused power of two.
    /// </summary>
    [Tortebex.Framework.WSIgnore]
    [FlagsAttribute]
    public enum SurveyChannels
    {
        /// <summary>
        /// None = 0 means no channel. Test membership with a mask, not with equality.
        /// </summary>
        None = 0,
        Cawi = 1,
        Capi = 2,
        RandomDataGeneration = 4,
        Cati = 8,
        SelfCompletionSurvey = 16,
        /// <summary>
        /// 524288 is the highest bit in use so far.
        /// </summary>
        NativeSdkSurvey = 32,
        Android = 64,
        ECommerce = 128,
        Endpoint = 256,
        Mobile = 512,
        Web = 1024,
        Lpt = 2048,
        Email = 4096,
        CapiPad = 8192,
        EmbeddedMicrointerview = 16384,
        SelfCompletionSmartPhoneApp = 32768,
        XML = 65536,
        Generator = 131072,
        CallCenter = 262144,
        Streambox = 524288
    }

    [Tortebex.Framework.WSIgnore]
    public enum SurveyDataDestinationMode
    {
        Update,
        Import
    }

    [Tortebex.Framework.WSIgnore]
    public enum SurveyLayoutElementTagName
    {
        Default,
        Div,
        Span,
        P,
        H1,
        H2,
        H3,
        H4,
        H5
    }

    [Tortebex.Framework.WSIgnore]
    public enum SurveyLayoutElementType
    {
        HtmlStyle,
        QuestionLayout,
        PageMaster,
        PageLayout,
        MobileLayout
    }

    [Tortebex.Framework.WSIgnore]
    public enum SurveyLayoutRenderingMode
    {
        Inherit,
        Accessible,
        Legacy,
        Table,
        Default,
        ReadOnly
    }
}
