using System;

namespace Tortebex.Framework.Common
{
    public class UriHelper
    {
        /// <summary>
        /// Return url with desired scheme, replace existing scheme if url has one.
        /// </summary>
        /// <param name="url">The url to be transferred. The url string should be wellformed. </param>
        /// <param name="newScheme">Desired scheme to be replaced with, without "://" part.</param>
        /// <returns>If the url is wellformed url, the new url with indicated scheme will be returned; otherwise, return the original string unchanged.</returns>
        /// <exception cref="UriFormatException">New scheme urisyntaxchars</exception>
        public static string ChangeUriScheme(string url, string newScheme)
        {
            // Relative or malformed input is returned unchanged instead of throwing.
            if (!Uri.IsWellFormedUriString(url, UriKind.Absolute))
            {
                return url;
            }

            var uriBuilder = new UriBuilder(url) {Scheme = newScheme};

            // standard port will be better to set to -1.
            if (uriBuilder.Port == 80 || uriBuilder.Port == 443)
            {
                // -1 makes the port the new scheme's default and drops it from the output. An
                // explicit 80 or 443 is dropped as well.
                uriBuilder.Port = -1;
            }

            return uriBuilder.ToString(); 
        }
    }
}
