/*
 * Holds an operating system family and four version parts, none of which can change after
 * construction. ToString joins the non-empty parts with dots after the family, so parts "10", "2",
 * "" and "" give "family 10.2", and all-empty parts give the family alone.
 */
using System.Linq;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
    public sealed class OperatingSystemInfo
    {
        public static OperatingSystemInfo Unknown
        {
            get { return new OperatingSystemInfo("Unknown", "0", "0", "0", "0"); }
        }

        public OperatingSystemInfo(string family, string major, string minor, string patch, string patchMinor)
        {
            Family = family;
            Major = major;
            Minor = minor;
            Patch = patch;
            PatchMinor = patchMinor;
        }

        public string Family { get; }
        public string Major { get; }
        public string Minor { get; }
        public string Patch { get; }
        public string PatchMinor { get; }

        public override string ToString()
        {
            var versionNumber = string.Join(".", new[] {Major, Minor, Patch, PatchMinor}
               .Where(v => !string.IsNullOrEmpty(v)).ToArray());
            
            return Family + (!string.IsNullOrEmpty(versionNumber) ? (" " + versionNumber) : null);
        }
    }
}
