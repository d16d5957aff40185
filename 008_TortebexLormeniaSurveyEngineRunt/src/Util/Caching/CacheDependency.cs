/*
 * Records the file names and cache keys that a cached item depends on.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Util.Caching
{
	public class CacheDependency
	{
		public String[] FileNames { get; private set; }
		public String[] CacheKeys { get; private set; }

		public CacheDependency(String filename)
		{
			// A null filename leaves FileNames null; this constructor never sets CacheKeys.
			if (filename != null)
			{
				FileNames = new string[] { filename };
			}
		}

		public CacheDependency(String[] fileNames, String[] cacheKeys)
		{
			FileNames = fileNames;
			CacheKeys = cacheKeys;
		}
	}
}
