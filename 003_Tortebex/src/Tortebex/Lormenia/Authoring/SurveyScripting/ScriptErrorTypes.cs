/*
 * Script error kinds with explicit values 1 to 6. No member is 0, so a default ScriptErrorTypes
 * value has no name.
 */
namespace Tortebex.Lormenia.Authoring.SurveyScripting
{
    [Tortebex.Framework.WSIgnore]
    public enum ScriptErrorTypes
    {
        /// <summary>
        /// Error
        /// </summary>
        Error = 1,
        
        /// <summary>
        /// Warning
        /// </summary>
        Warning = 2,

        RuntimeError = 3,

        Documented = 4,

        DropInvalidObject = 5,

        LoopQualifierError = 6
    }
}
