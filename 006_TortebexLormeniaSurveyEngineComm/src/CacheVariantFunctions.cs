/*
 * Maps a CacheVariant to its deployment folder, its user-code assembly name, an optional database
 * type and an in-memory flag. Each answer comes from its own switch, so adding a variant means
 * revisiting every switch.
 */
using static Tortebex.Lormenia.LormeniaConstants;
using Tortebex.Lormenia.SurveyEngine.Common.Exceptions;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
	public static class CacheVariantFunctions
	{
		/// <summary>
		/// Only Production, Test and ExternalQuickTest have a folder; QuickTest, Preview,
		/// SinglePage and any other value throw SurveyEngineException.
		/// </summary>
		public static string DeploymentFolderName(CacheVariant cacheVariant)
		{
			switch (cacheVariant)
			{
				case CacheVariant.Production:
					return "wi";
				case CacheVariant.Test:
					return "witest";
				case CacheVariant.ExternalQuickTest:
					return "wiExternalQuickTest";
			}
			throw new SurveyEngineException("No deployment folder exists for CacheVariant=" + cacheVariant.ToString());
		}

		/// <summary>
		/// Appends a variant suffix to the project id, e.g. project "p1" with Test gives "p1_test";
		/// Preview, SinglePage and any other unlisted value throw.
		/// </summary>
		public static string UserCodeAssemblyName(string projectId, CacheVariant cacheVariant)
		{
			string result = projectId;
			switch (cacheVariant)
			{
				case CacheVariant.Production:
					result += "_prod";
					break;
				case CacheVariant.Test:
					result += "_test";
					break;
				case CacheVariant.ExternalQuickTest:
					result += "_externalquick_test";
					break;
				case CacheVariant.QuickTest:
					result += "_inmemory_test";
					break;
				default:
					throw new SurveyEngineException("Not supported for CacheVariant=" + cacheVariant.ToString());
			}
			return result;
		}

		/// <summary>
		/// Returns null for every variant except Production and Test, so callers must handle the
		/// missing case.
		/// </summary>
		public static DatabaseType? GetDatabaseTypeFromCacheVariant(CacheVariant cacheVariant)
		{
			switch (cacheVariant)
			{
				case CacheVariant.Production:
					return DatabaseType.Production;
				case CacheVariant.Test:
					return DatabaseType.Test;
			}
			return null;
		}


        public static bool IsInMemory(this CacheVariant cacheVariant)
        {
            return cacheVariant == CacheVariant.QuickTest
                || cacheVariant == CacheVariant.Preview
                || cacheVariant == CacheVariant.SinglePage;
        }
	}
}
