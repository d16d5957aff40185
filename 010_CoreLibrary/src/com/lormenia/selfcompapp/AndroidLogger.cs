/*
 * IMobileLogger that writes info, warning and error messages to Android logcat under the tag
 * "SelfComp.Mobile". The overload that takes an exception appends its stack trace.
 */
using CoreLibrary.App;

namespace com.lormenia.selfcompapp
{
	public class AndroidLogger : IMobileLogger
	{
		private const string Tag = "SelfComp.Mobile";

		public void PrintInfo(string msg)
		{
			Android.Util.Log.Info(Tag, msg);
		}

		public void PrintError(string msg)
		{
			Android.Util.Log.Error(Tag, msg);
		}

		public void PrintError(string msg, System.Exception e)
		{
			Android.Util.Log.Error(Tag, $"{msg} :\n{e.StackTrace}");
		}

		public void PrintWanring(string msg)
		{
			Android.Util.Log.Warn(Tag, msg);
		}
	}
}
