using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace Tortebex.Framework.Common.Resources
{
    /// <summary>
    /// Used only through static members; caches one ResourceManager per base name and assembly for
    /// the process lifetime.
    /// </summary>
    public abstract class ResourceReader
    {
        protected ResourceReader()
        {
        }

        /// <summary>
        /// Hashtable permits concurrent readers with a single writer. Writes happen only under the
        /// lock below, which is why the unlocked lookup is allowed.
        /// </summary>
        private static readonly Hashtable resourceManagers = new Hashtable();
 
        /// <summary>
        /// Provides message text for a given resources base name, language number and message id
        /// </summary>
        /// <param name="messageId">Message id</param>
        /// <param name="invokingType">Type that provides namespace and assembly to base search, on.</param>
        /// <param name="baseName">Resource base name</param>
        /// <param name="args">Optional formatting arguments</param>
        /// <returns>Message string, if found, otherwise null</returns>
        public static string GetResourceText(string messageId, Type invokingType, string baseName, params object[] args)
        {
            ResourceManager resourceManager = GetResourceManager(invokingType, baseName);

            // Ids are upper-cased with the invariant culture, so resource names must be stored
            // upper case; "errNotFound" looks up "ERRNOTFOUND".
            string text = resourceManager.GetString(messageId.ToUpper(CultureInfo.InvariantCulture), CultureInfo.CurrentUICulture);
            return FormatText(text, args);
        }

        /// <summary>
        /// Provides message text for a given resources base name, language number and message id
        /// </summary>
        /// <param name="messageId">Message id</param>
        /// <param name="language">Item Resource language</param>
        /// <param name="invokingType">Type that provides namespace and assembly to base search, on. Typical use: MethodInfo.GetCurrentMethod().DeclaringType.</param>
        /// <param name="baseName">Resource base name</param>
        /// <param name="args">Optional formatting arguments</param>
        /// <returns>Message string, if found, otherwise null</returns>
        public static string GetResourceText(string messageId, int language, Type invokingType, string baseName, params object[] args)
        {
            try
            {
                // language is a culture identifier (LCID). An unknown one throws
                // CultureNotFoundException, and the lookup is retried with the current UI culture.
                CultureInfo cultureInfo = CultureInfo.GetCultureInfo(language);

                ResourceManager resourceManager = GetResourceManager(invokingType, baseName);

                string text = resourceManager.GetString(messageId.ToUpper(CultureInfo.InvariantCulture), cultureInfo);
                return FormatText(text, args);
            }
            catch (CultureNotFoundException)
            {
                return GetResourceText(messageId, invokingType, baseName, args);
            }
        }

        /// <summary>
        /// Formats the text with the provided argument values
        /// </summary>
        /// <param name="text">Message text to format</param>
        /// <param name="args">Argument values</param>
        /// <returns>Formatted text with argument values filled in</returns>
        private static string FormatText(string text, params object[] args)
        {
            // Missing or empty resources yield null rather than an empty string, and args are not
            // applied.
            if (String.IsNullOrEmpty(text))
                return null;
            else
            {
                // Format runs only when args are given, so texts with literal braces are returned
                // intact when there are no args.
                if (args != null && args.Length > 0)
                    text = String.Format(CultureInfo.CurrentCulture, text, args);
                return text;
            }
        }

        /// <summary>
        /// Gets the ResourceManager instance for the provided type and base name
        /// </summary>
        /// <param name="invokingType">Type that provides namespace and assembly to base search, on.</param>
        /// <param name="baseName">Resource base name</param>
        /// <returns>An instance of ResourceManager able to retrieve messages from the .resources file that has <paramref name="baseName"/> in the namespace of <paramref name="invokingType"/>'s namespace.</returns>
        private static ResourceManager GetResourceManager(Type invokingType, string baseName)
        {
            // A type in namespace "A.B" with baseName "Messages" gives "A.B.Messages". A type with
            // no namespace gives ".Messages".
            return GetResourceManager(invokingType.Namespace + "." + baseName, invokingType.Assembly);
        }

        /// <summary>
        /// Gets the ResourceManager instance for the provided type and base name
        /// </summary>
        /// <param name="baseName">Resource base name</param>
        /// <param name="assembly">Reference assembly to inspect for embedded resources.</param>
        /// <returns>An instance of ResourceManager able to retrieve messages from the .resources file named <paramref name="baseName"/> in <paramref name="assembly"/>.</returns>
        private static ResourceManager GetResourceManager(string baseName, Assembly assembly)
        {
            // The assembly is part of the key, so the same base name in two assemblies gets
            // separate managers.
            string key = baseName + ":" + assembly?.ToString();
            ResourceManager rm = null;

            // Look for the ResourceManager instance
            if (resourceManagers.ContainsKey(key))
                rm = (ResourceManager)resourceManagers[key];

            // Has the ResourceManager instance been created?
            if (rm == null)
            {
                // Not created; lock resourceManagers
                lock (typeof(ResourceReader))
                {
                    // Make sure another thread hasn't created the ResourceManager
                    if (resourceManagers.ContainsKey(key))
                        rm = (ResourceManager)resourceManagers[key];

                    // If still null, create the ResourceManager and
                    // put it in the Hashtable using baseName as the key
                    if (rm == null)
                    {
                        // The second lookup under the lock keeps the key unique; Hashtable.Add
                        // would throw ArgumentException on a duplicate.
                        rm = new ResourceManager(baseName, assembly);
                        resourceManagers.Add(key, rm);
                    }
                }
            }
            return rm;
        }
    }
}
