/*
 * Turns a stored mobile layout into a MobileLayoutSettings carrier and writes CSS overrides for
 * touch rendering from that carrier. LoadMobileLayoutSettingsFromJson deserializes the layout and
 * passes it to LoadMobileLayoutSettingsFromMobileLayout. That method copies the font groups and
 * flags, reduces the theme id through GetThemeId, resolves AutoNext against caller settings, and
 * wraps header and footer text in XlatStr. WriteTouchLayoutStyles then reads the finished settings
 * and uses WriteTouchFontStyles for the bodies of its two font rule blocks. Every member is static
 * and keeps no state between calls.
 */
using System.CodeDom.Compiler;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Framework.Node;
using Tortebex.Lormenia.Authoring.SurveyLayout;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;
using Newtonsoft.Json;
using LormeniaConstants = Tortebex.Lormenia.LormeniaConstants;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
	public class SurveyEngineMobileLayoutConverter
	{
		/// <summary>
		/// When settings is omitted it is the struct default, so its AutoNext is false and only an
		/// explicit layout value of 1 turns AutoNext on.
		/// </summary>
		public static MobileLayoutSettings LoadMobileLayoutSettingsFromMobileLayout(IScriptCodeContext scriptCodeContext, MobileLayout mobileLayout, SurveyInfoSettings settings = default(SurveyInfoSettings))
		{
			// AutoNext in this initializer is a three-way value: 1 forces it on, 0 defers to
			// settings.AutoNext, and any other number forces it off. For example, AutoNext 2 with
			// settings.AutoNext true still yields false.
			var layoutSettings = new MobileLayoutSettings
			{
				AnswerFont = new MobileLayoutFontSettings
				{
					Bold = mobileLayout.AnswerBold,
					Color = mobileLayout.AnswerColor,
					FontSize = mobileLayout.AnswerFontSize,
					FontSizeUnit = mobileLayout.AnswerFontSizeUnit,
					Italic = mobileLayout.AnswerItalic,
					Underline = mobileLayout.AnswerUnderline
				},
				TitleFont = new MobileLayoutFontSettings
				{
					Bold = mobileLayout.TitleBold,
					Color = mobileLayout.TitleColor,
					FontSize = mobileLayout.TitleFontSize,
					FontSizeUnit = mobileLayout.TitleFontSizeUnit,
					Italic = mobileLayout.TitleItalic,
					Underline = mobileLayout.TitleUnderline
				},
				TextFont = new MobileLayoutFontSettings
				{
					Bold = mobileLayout.TextBold,
					Color = mobileLayout.TextColor,
					FontSize = mobileLayout.TextFontSize,
					FontSizeUnit = mobileLayout.TextFontSizeUnit,
					Italic = mobileLayout.TextItalic,
					Underline = mobileLayout.TextUnderline
				},
				GenericBackgroundImageUrl = mobileLayout.GenericBackgroundImageUrl,
				CustomCss = mobileLayout.CustomCss,
				CustomCssEnabled = mobileLayout.CustomCssEnabled,
				CustomFontFamily = mobileLayout.CustomFontFamily,
				ExternalCssUri = mobileLayout.ExternalCssUri,
				FontFamily = mobileLayout.FontFamily,
				GenericLogoUrl = mobileLayout.GenericLogoUrl,
				ThemeName = mobileLayout.ThemeName,
				ThemeId = GetThemeId(mobileLayout.ThemeId),
				NavigationButtonsOnTopBar = mobileLayout.NavigationButtonsOnTopBar,
				OneQuestionPerPage = mobileLayout.OneQuestionPerPage,
				SinglePageGrids = mobileLayout.SinglePageGrids,
				ProgressBarBottomVisible = mobileLayout.ProgressBarBottomVisible,
				ProgressBarTopVisible = mobileLayout.ProgressBarTopVisible,
				ProjectSpecific = mobileLayout.ProjectSpecific,
				GenericQuestionTitleVisible = mobileLayout.GenericQuestionTitleVisible,
				TouchQuestionTitleVisible = mobileLayout.TouchQuestionTitleVisible,
				SurveyLayoutSpecific = mobileLayout.SurveyLayoutSpecific,
				TopBarFixed = mobileLayout.TopBarFixed,
				TopBarVisible = mobileLayout.TopBarVisible,
				AutoNext = mobileLayout.AutoNext == 1 || (mobileLayout.AutoNext == 0 && settings.AutoNext),
				TouchLandscapeBackgroundImageUrl = mobileLayout.TouchLandscapeBackgroundImageUrl,
				TouchPortraitBackgroundImageUrl = mobileLayout.TouchPortraitBackgroundImageUrl,
				TouchLogoUrl = mobileLayout.TouchLogoUrl
			};

			if (mobileLayout.CustomHeaderEnabled)
			{
				// The custom header is copied only when the top bar is hidden and the text is
				// non-empty. In every other case CustomHeaderEnabled and CustomHeader are left
				// unassigned, even though the layout marks the header as enabled.
				if (!mobileLayout.TopBarVisible && !string.IsNullOrEmpty(mobileLayout.CustomHeader))
				{
					layoutSettings.CustomHeaderEnabled = mobileLayout.CustomHeaderEnabled;
					// The raw header text is wrapped together with the script context passed in by
					// the caller.
					layoutSettings.CustomHeader = new XlatStr(mobileLayout.CustomHeader, scriptCodeContext);
				}
			}

			if (mobileLayout.CustomFooterEnabled)
			{
				// Unlike the header, the footer does not depend on top bar visibility; only the
				// enabled flag and non-empty text are required.
				if (!string.IsNullOrEmpty(mobileLayout.CustomFooter))
				{
					layoutSettings.CustomFooterEnabled = mobileLayout.CustomFooterEnabled;
					layoutSettings.CustomFooter = new XlatStr(mobileLayout.CustomFooter, scriptCodeContext);
				}
			}

			return layoutSettings;
		}

		/// <summary>
		/// Reduces a theme id given as a LormeniaUrn to its entity id; any string that does not
		/// parse is returned unchanged, as are null and empty.
		/// </summary>
		private static string GetThemeId(string themeId)
		{
			if (string.IsNullOrEmpty(themeId))
			{
				return themeId;
			}

			if (LormeniaUrn.TryParse(themeId, out LormeniaUrn themeUrn))
			{
				themeId = (string)themeUrn.EntityId;
			}

			return themeId;
		}

		/// <summary>
		/// Returns null for null or empty JSON. Otherwise it deserializes the whole layout and
		/// keeps only its ThemeName.
		/// </summary>
		public static string GetThemeName(string mobileLayoutJson)
		{
			if (string.IsNullOrEmpty(mobileLayoutJson))
				return null;

			return JsonHelper.ParseJson<MobileLayout>(mobileLayoutJson, false).ThemeName;
		}

		/// <summary>
		/// No empty-input check is made here, and default SurveyInfoSettings are passed on, so
		/// AutoNext follows only the layout's own value.
		/// </summary>
		public static MobileLayoutSettings LoadMobileLayoutSettingsFromJson(IScriptCodeContext scriptCodeContext, string mobileLayoutJson)
		{
			var mobileLayout = JsonHelper.ParseJson<MobileLayout>(mobileLayoutJson, false);
			return LoadMobileLayoutSettingsFromMobileLayout(scriptCodeContext, mobileLayout);
		}

		/// <summary>
		/// Rules are written in a fixed order: font family, question text block, answer label
		/// block, then optional rules that hide or restyle parts of the page. Each optional rule is
		/// emitted only when its setting differs from the visible or unset case.
		/// </summary>
		public static void WriteTouchLayoutStyles(MobileLayoutSettings mobileLayout, IndentedTextWriter writer)
		{
			writer.WriteLine("/* Mobile Layout Overrides */");
			// NotSet emits no font-family rule; Custom uses the layout's free-text family, any other
			// value uses its Description text.
			if (mobileLayout.FontFamily != LormeniaConstants.MobileLayoutFontFamilyType.NotSet)
			{
				var fontFamily = mobileLayout.FontFamily == LormeniaConstants.MobileLayoutFontFamilyType.Custom
					? mobileLayout.CustomFontFamily
					: mobileLayout.FontFamily.Description();
				// Calls that pass arguments use composite formatting, so literal CSS braces are
				// doubled. Calls without arguments, such as the block openers below, use single
				// braces as written.
				writer.WriteLine(@"body, input, a, select {{ font-family: {0}; }}", fontFamily);
			}

			writer.WriteLine(@"body.portrait h1.question-text, body.landscape h1.question-text {");
			writer.Indent++;
			WriteTouchFontStyles(mobileLayout.TextFont, writer);
			writer.Indent--;
			writer.WriteLine(@"}");

			writer.WriteLine(@".single-answer label, .multi-answer label, .ranking-answer label, .multi-open-answer label {");
			writer.Indent++;
			WriteTouchFontStyles(mobileLayout.AnswerFont, writer);
			writer.Indent--;
			writer.WriteLine(@"}");

			if (!string.IsNullOrEmpty(mobileLayout.TouchLogoUrl))
			{
				writer.WriteLine(@".top-nav {{ background: transparent url({0}) no-repeat center; }}", mobileLayout.TouchLogoUrl);
			}

			// A logo URL also hides the question title text, even when TouchQuestionTitleVisible
			// is true.
			if (!mobileLayout.TouchQuestionTitleVisible || !string.IsNullOrEmpty(mobileLayout.TouchLogoUrl))
			{
				writer.WriteLine(@".question-title span { visibility: hidden; }");
			}

			if (!mobileLayout.NavigationButtonsOnTopBar)
			{
				writer.WriteLine(@".top-back span, .top-next span { visibility:hidden; }");
			}

			// This rule hides the whole top bar, including the back and next spans, regardless of
			// NavigationButtonsOnTopBar.
			if (!mobileLayout.TopBarVisible)
			{
				writer.WriteLine(@".top-nav, .question-title, .top-back, .top-next {display:none;}");
			}

			if (!string.IsNullOrEmpty(mobileLayout.TouchPortraitBackgroundImageUrl))
			{
				writer.WriteLine(@"body.portrait {{background-image: url({0});}}", mobileLayout.TouchPortraitBackgroundImageUrl);
			}

			if (!string.IsNullOrEmpty(mobileLayout.TouchLandscapeBackgroundImageUrl))
			{
				writer.WriteLine(@"body.landscape {{background-image: url({0});}}", mobileLayout.TouchLandscapeBackgroundImageUrl);
			}

			if (!mobileLayout.ProgressBarTopVisible)
			{
				writer.WriteLine(@".top-progress {display:none;}");
			}

			if (!mobileLayout.ProgressBarBottomVisible)
			{
				writer.WriteLine(@".bottom-progress {display:none;}");
			}
		}

		/// <summary>
		/// Weight and style are always written, falling back to normal when the flag is off.
		/// Underline, size and color are written only when set. Size and unit are concatenated, so
		/// a size of 14 with a unit written as px gives font-size: 14px;.
		/// </summary>
		private static void WriteTouchFontStyles(MobileLayoutFontSettings fontSettings, IndentedTextWriter writer)
		{
			writer.WriteLine("font-weight: {0};", fontSettings.Bold ? "bold" : "normal");
			writer.WriteLine("font-style: {0};", fontSettings.Italic ? "italic" : "normal");
			if (fontSettings.Underline)
			{
				writer.WriteLine("text-decoration: underline;");
			}
			if (!string.IsNullOrEmpty(fontSettings.FontSize))
			{
				writer.WriteLine("font-size: {0}{1};", fontSettings.FontSize, fontSettings.FontSizeUnit);
			}
			if (!string.IsNullOrEmpty(fontSettings.Color))
			{
				writer.WriteLine("color: {0};", fontSettings.Color);
			}
		}
	}

	/// <summary>
	/// Caller-supplied survey defaults that LoadMobileLayoutSettingsFromMobileLayout consults when
	/// the layout leaves AutoNext at 0.
	/// </summary>
	public struct SurveyInfoSettings
	{
		public bool AutoNext { get; set; }
	}
}
