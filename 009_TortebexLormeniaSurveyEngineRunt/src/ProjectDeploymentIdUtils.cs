/*
 * Converts between survey package zip file names of the form
 * sp_<projectid>_<prod|test>_v<version>.zip and ProjectDeploymentId values, in both directions. A
 * compiled regex parses a name into its parts, and string.Format rebuilds the same pattern from an
 * id, optionally with a wildcard version.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.Resources;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web
{
    public static class ProjectDeploymentIdUtils
    {
        /// <summary>
        /// The project id is 'p' followed by 6 to 15 digits, and the database type is exactly prod
        /// or test. For example, sp_p123456_test_v3.zip gives ProjectId p123456, IsTest true and
        /// version 3.
        /// </summary>
        private static readonly Regex spRegex = new Regex(@"sp_(?<projectid>p\d{6,15})_(?<databasetype>prod|test)_v(?<version>\d+).zip",
                                                         RegexOptions.Compiled | RegexOptions.Singleline);

        /// <summary>
        /// Throws ArgumentException for a name that does not fit the pattern, so the caller never
        /// gets a partially filled id.
        /// </summary>
        public static ProjectDeploymentId GetProjectDeploymentId(string filename)
        {
            ProjectDeploymentId result = new ProjectDeploymentId();

            Match m = spRegex.Match(filename);

            if (m.Success)
            {
                result.ProjectId = m.Result("${projectid}");
                result.IsTest = m.Result("${databasetype}") == "test";
                // The group holds only digits, so parsing fails only on overflow: a version larger
                // than int.MaxValue makes int.Parse throw OverflowException.
                result.SurveyPackageVersion = int.Parse(m.Result("${version}"), CultureInfo.InvariantCulture);
            }
            else
            {
                throw new ArgumentException(ExceptionResourceReader.GetExceptionText("OFFLINE_SYNCH_MGR_INVALID_ZIP_FILENAME"), "filename");
            }

            return result;
        }

        public static string GetProjectDeploymentIdFilename(ProjectDeploymentId projectDeploymentId)
        {
            return GetProjectDeploymentIdFilename(projectDeploymentId, false);
        }

        /// <summary>
        /// With useVersionWildcard set, the version becomes '*', so the example id yields
        /// sp_p123456_test_v*.zip instead of sp_p123456_test_v3.zip.
        /// </summary>
        public static string GetProjectDeploymentIdFilename(ProjectDeploymentId projectDeploymentId, bool useVersionWildcard)
        {
            return string.Format(CultureInfo.InvariantCulture,
                                "sp_{0}_{1}_v{2}.zip",
                                projectDeploymentId.ProjectId,
                                projectDeploymentId.IsTest ? "test" : "prod",
                                useVersionWildcard ? "*" : projectDeploymentId.SurveyPackageVersion.ToString(CultureInfo.InvariantCulture));
        }
    }
}
