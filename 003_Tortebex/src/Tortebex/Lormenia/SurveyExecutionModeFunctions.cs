/*
 * Classifies survey execution modes by switching on the enum value. The checks cover whether a
 * mode runs in memory, whether it counts as a test (with or without random data generation),
 * whether it keeps file backups in memory mode, and whether it allows scripting. Each set is an
 * explicit case list, so a newly added mode falls to the default branch. That default is false for
 * the in-memory, test and backup checks and true for scripting.
 */
using Tortebex.Framework;

namespace Tortebex.Lormenia
{
    [WSIgnore]
    public static class SurveyExecutionModeFunctions
    {
        public static bool IsInMemoryMode(this LormeniaConstants.SurveyExecutionMode surveyExecutionMode)
        {
            // In-memory and test are separate sets: CawiTest is a test but not in-memory, while
            // Capi and SinglePage are in-memory but not tests.
            switch (surveyExecutionMode)
            {
                case LormeniaConstants.SurveyExecutionMode.QuickTest:
                case LormeniaConstants.SurveyExecutionMode.Preview:
                case LormeniaConstants.SurveyExecutionMode.Capi: // Capi is rudimentary in-memory
                case LormeniaConstants.SurveyExecutionMode.CapiTest: 
                case LormeniaConstants.SurveyExecutionMode.ExternalQuickTest: // external quicktest is in-memory (uses no DB connection at all)
                case LormeniaConstants.SurveyExecutionMode.SinglePage:
                    return true;

                default:
                    return false;
            }
        }

        public static bool IsTest(this LormeniaConstants.SurveyExecutionMode surveyExecutionMode)
		{
			// RandomDataGeneration counts as a test here but not in IsTestExcludingRdg, and it is
			// not an in-memory mode.
			return (surveyExecutionMode.IsTestExcludingRdg() || surveyExecutionMode == LormeniaConstants.SurveyExecutionMode.RandomDataGeneration);
		}

		public static bool IsTestExcludingRdg(this LormeniaConstants.SurveyExecutionMode surveyExecutionMode)
		{
			switch (surveyExecutionMode)
			{
				case LormeniaConstants.SurveyExecutionMode.QuickTest:
				case LormeniaConstants.SurveyExecutionMode.Preview:
				case LormeniaConstants.SurveyExecutionMode.CawiTest:
				case LormeniaConstants.SurveyExecutionMode.CapiTest:
				case LormeniaConstants.SurveyExecutionMode.ExternalQuickTest:
					return true;
				default:
					return false;
			}
		}

        // Indicate test modes that use bacup files on disk when certain actions require it (eg. for interview corruption)
        public static bool UseFileBackupInMemoryMode(this LormeniaConstants.SurveyExecutionMode surveyExecutionMode)
        {
            // Only Capi returns true; IsInMemoryMode also includes Capi.
            switch (surveyExecutionMode)
            {
                case LormeniaConstants.SurveyExecutionMode.Capi:
                    return true;

                default:
                    return false;
            }
        }
        
        public static bool ScriptingSupported(this LormeniaConstants.SurveyExecutionMode surveyExecutionMode)
        {
            // Scripting is off only for Preview and SinglePage, both of which are in-memory modes;
            // QuickTest and the other in-memory modes keep scripting.
            switch (surveyExecutionMode)
            {
                case LormeniaConstants.SurveyExecutionMode.Preview:
                case LormeniaConstants.SurveyExecutionMode.SinglePage:
                    return false;

                default:
                    return true;
            }
        }
    }
}
