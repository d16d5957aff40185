/*
 * Holds four shared static strings; three have private setters that nothing in this class assigns,
 * so they read null.
 */
namespace Tortebex.Framework.UI
{
    public class UIConstants
    {
        public static string DefaultUtilWeb { get; private set; }

        public static string YUI3Version { get; private set; }

        public static string YUI3Path { get; private set; }

        public static string YUI2in3GroupDefinition { get; set; }
    }
}
