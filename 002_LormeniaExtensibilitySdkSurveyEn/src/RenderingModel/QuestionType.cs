/*
 * Question kinds numbered by position, from Info = 0 to EndBlock = 29; the aliases after EndBlock
 * reuse those numbers and add none.
 */
namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    public enum QuestionType
    {
        Info,
        Single,
        Multi,
        Grid,
        Open,
        Numeric,
        Date,
        Password,
        Ranking,
        NumericList,
        OpenTextList,
        SearchableMulti,
        Hierarchy,
        Grid3D,
        MultiGrid,
        GridRanking,
        GridBlock,
        Chart,
        LogOn,
        Geolocation,
        ImageUpload,
        AudioCapture,
        VideoCapture,
        Telephone,
        DynamicQuestionPlaceholder,
        Hidden,
        TouchSplitGrid,
        Text,
        YesNo,
        EndBlock,

        /// <summary>
        /// The names below stand for the same types under the names the factory, the renderers
        /// and the validation providers use.
        /// </summary>
        SingleChoice = Single,
        /// <summary>
        /// MultiSelect and MultipleChoice both equal Multi (2), so a switch cannot list them as
        /// separate cases, and Enum.ToString may return any of the names that share a value.
        /// </summary>
        MultiSelect = Multi,
        MultipleChoice = Multi,
        GridSingle = Grid,
        TextList = OpenTextList,
        /// <summary>
        /// TextList and OpenEnded both equal OpenTextList (10), not Open (4).
        /// </summary>
        OpenEnded = OpenTextList,
        SearchAble = SearchableMulti,
        Hierarchical = Hierarchy,
        Mobile3DGrid = MultiGrid,
        /// <summary>
        /// Grid3DLoop equals MultiGrid (14), not Grid3D (13).
        /// </summary>
        Grid3DLoop = MultiGrid,
        LogonQuestion = LogOn,
        QuestionPlaceholder = DynamicQuestionPlaceholder,
        Placeholder = DynamicQuestionPlaceholder
    }
}
