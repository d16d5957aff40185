/*
 * Initializes the survey engine, core services and string service once; returns false if a
 * database migration fails, and true otherwise, including when already initialized.
 */
using CoreLibrary.App;
using CoreLibrary.App.Logging;
using System;
using Android.Runtime;
using com.lormenia.selfcompapp.utils;
using Lormenia.SurveyEngine.Platform.Android;
using Tortebex.Lormenia;

namespace com.lormenia.selfcompapp
{
	public class SelfCompMobileInitializer
	{
		public static bool Initialize()
		{
			if (!SelfCompMobile.Instance.IsInitiailized)
			{
                SurveyEngineInitializer.Initialize(TimeSpan.FromMinutes(6), SurveyChannels.Mobile);

				try
				{
					var parentDirPath = AndroidUtils.ParentFileDirectory();
					// A DatabaseMigrationException returns before the string service and debug
					// options are set up.
					SelfCompMobile.Instance.Initialize(new AndroidInitializer(parentDirPath));
				}
				catch (DatabaseMigrationException)
				{
					return false;
				}
				// Needs the services registered by Initialize above.
				SelfCompMobile.Instance.GetService<BaseStringService>().InitStringService();

				SetDebugOption();
			}

			return true;
		}

		private static void SetDebugOption()
		{
		}
	}
}
