using System.IO;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support
{
	/// <summary>
	/// The one layout every survey shares when rendered for generic mobiles. It is read once
	/// from mobilelayout.bin in the surveys root folder, beside resourcetexts.bin (the app downloads both).
	/// </summary>
	public static class GenericMobileLayoutCacheManager
	{
		private static readonly object LockObject = new object();
		private static SurveyLayout _genericMobileLayout;

		public static SurveyLayout GenericMobileLayout
		{
			get
			{
				if (_genericMobileLayout == null)
				{
					lock (LockObject)
					{
						if (_genericMobileLayout == null)
						{
							string path = Path.Combine(new SurveyPathProvider().GetSurveysRootFolder(), "mobilelayout.bin");
							using (Stream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
							{
								_genericMobileLayout = Common.ServiceLocator.Locator.GetService<ISurveyPackageDeserializer>().Deserialize<SurveyLayout>(stream);
							}
						}
					}
				}
				return _genericMobileLayout;
			}
		}
	}
}
