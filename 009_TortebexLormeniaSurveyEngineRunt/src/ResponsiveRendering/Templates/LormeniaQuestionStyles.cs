/*
 * Holds the CSS class names that question templates put on their markup, as compile-time string
 * constants. Most values extend the "cf-question" root: a double underscore marks an inner part of
 * a question, such as its title, text, instruction, error or content, and a double dash marks a
 * variant, either right-to-left layout or one of the question kinds and display styles. Because
 * these are const, their values are copied into calling code when it is compiled, so a changed
 * value only reaches callers that are rebuilt.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Templates
{
    public class LormeniaQuestionStyles
    {
        public const string Question = "cf-question";
        public const string QuestionRtl = "cf-question--rtl";
        public const string QuestionTitle = "cf-question__title";
        public const string QuestionText = "cf-question__text";
        public const string QuestionInstruction = "cf-question__instruction";
        public const string QuestionError = "cf-question__error";
        /// <summary>
        /// QuestionContentTemplate starts each content container's class list with this value.
        /// </summary>
        public const string QuestionContent = "cf-question__content";
        public const string QuestionContentWithoutPadding = "cf-question__content--no-padding";
        /// <summary>
        /// From here on, each value is a "--" modifier tied to one question kind or display style,
        /// named after the constant that holds it.
        /// </summary>
        public const string SingleQuestion = "cf-question--single";
        public const string MultiQuestion = "cf-question--multi";
        public const string InfoQuestion = "cf-question--info";
        public const string OpenQuestion = "cf-question--open";
        public const string DateQuestion = "cf-question--date";
        public const string NumericQuestion = "cf-question--numeric";
        public const string NumericListQuestion = "cf-question--numeric-list";
        public const string EmailQuestion = "cf-question--email";
        public const string OpenTextListQuestion = "cf-question--open-list";
        public const string GeolocationQuestion = "cf-quesiton--geolocation";
        public const string ImageUploadQuestion = "cf-quesiton--image-upload";
        public const string GridQuestion = "cf-question--grid";
        public const string MultiGridQuestion = "cf-question--multi-grid";
        public const string Grid3DQuestion = "cf-question--grid-3d";
        /// <summary>
        /// The value here differs from the constant name, so match stylesheet rules by the string
        /// value rather than the name.
        /// </summary>
        public const string MaxDiffQuestion = "cf-question--best-worst-grid-3d";
        public const string GridBarsGridQuestion = "cf-question--grid-bars";
        public const string GridBarsSingleQuestion = "cf-question--grid-bars-single";
        public const string StarRatingGridQuestion = "cf-question--star-rating";
        public const string StarRatingSingleQuestion = "cf-question--star-rating-single";
        public const string RankingQuestion = "cf-question--ranking";
        public const string RankingDragNDropQuestion = "cf-question--dnd-ranking";
        /// <summary>
        /// The carousel entries share the "--carousel-" prefix, each pairing the carousel display
        /// with one grid kind.
        /// </summary>
        public const string CarouselGridQuestion = "cf-question--carousel-grid";
        public const string CarouselMultiGridQuestion = "cf-question--carousel-multi-grid";
        public const string CarouselStarRatingGridQuestion = "cf-question--carousel-star-rating-grid";
        public const string CarouselHorizontalRatingScaleGridQuestion = "cf-question--carousel-horizontal-rating-scale-grid";
        public const string CarouselGridBarsGridQuestion = "cf-question--carousel-grid-bars-grid";
        public const string AnswerButtonsSingleQuestion = "cf-question--answer-buttons-single";
        public const string AnswerButtonsMultiQuestion = "cf-question--answer-buttons-multi";
        public const string AnswerButtonsGridQuestion = "cf-question--answer-buttons-grid";
        public const string DropdownSingleQuestion = "cf-question--dropdown-single";
        public const string DropdownGridQuestion = "cf-question--dropdown-grid";
        public const string DropdownHierarchyQuestion = "cf-question--dropdown-hierarchy";
        public const string HorizontalRatingScaleSingleQuestion = "cf-question--hrs-single";
        public const string HorizontalRatingScaleGridQuestion = "cf-question--hrs-grid";
        public const string LoginQuestion = "cf-question--login";
        public const string AccordionGridQuestion = "cf-question--accordion-grid";
        public const string SliderSingleQuestion = "cf-question--slider-single";
        public const string SliderNumericQuestion = "cf-question--slider-numeric";
        public const string SliderNumericListQuestion = "cf-question--slider-numeric-list";
        public const string SliderGridQuestion = "cf-question--slider-grid";
        public const string CodeCaptureQuestion = "cf-question--code-capture";
        public const string SearchableSingleQuestion = "cf-question--searchable-single";
        public const string SearchableMultiQuestion = "cf-question--searchable-multi";
        public const string CardSortGridQuestion = "cf-question--card-sort";

    }
}
