/*
 * Kinds of script element with explicit values 1 to 45. Value 23 is unused and no member is 0.
 */
namespace Tortebex.Lormenia.Authoring.SurveyScripting
{
    [Tortebex.Framework.WSIgnore]
    public enum ScriptTypes
    {
        Loop = 1,
        QuestionPrecodeMask = 2,
        QuestionColumnMask = 3,
        GridScalePrecodeMask = 4,
        QuestionValidationCode = 5,
        Script = 6,
        If = 7,
        XlatStr = 8,
        QuestionMask = 9,
        StandardValidation = 10,
        UserCodeValidation = 11,
        Answers = 12,
        Scale = 13,
        NA = 14,
        QuestionLayout = 15,
        PageMaster = 16,
        PageLayout = 17,
        DuplicateQuestionId = 18,
        DuplicateAnswerPrecode = 19,
        DuplicateScalePrecode = 20,
        DuplicateLoopPrecode = 21,
        DuplicateDatabaseFieldName = 22,
        /// <summary>
        /// Values jump from 22 to 24 here, so 23 stays free.
        /// </summary>
        GridScaleGroups = 24,
        DuplicatePageName = 25,
        InvalidListId = 26,
		GlobalQuestionValidationCode = 27,
        TransposeQuestionMask = 28,
        ServerScript = 29,
        ClientModel = 30,
        /// <summary>
        /// From here on names are upper-case with underscores. Several resemble earlier members yet
        /// are distinct values, such as QUESTION_MASK 36 and QuestionMask 9, so comparisons must
        /// use the exact member.
        /// </summary>
        CONDITION = 31,
        CODE_PRECODE_MASK = 32,
        COLUMN_MASK = 33,
        CODE_MASK = 34,
        IMAGE_GRID_SCALE_MASK = 35,
        QUESTION_MASK = 36,
        VALIDATION_SCRIPT = 37,
        SCRIPT_NODE = 38,
        TEXT_SUBSTITUTION = 39,
        VISUAL_MASTER_NODE_INFO = 40,
        STANDALONE_PAGE_NODE = 41,
        VISUAL_SKIN_NODE_QUESTION = 42,
        ROW_MASK = 43,
        Info = 44,
        LoopQualifierExpression = 45
    }
}
