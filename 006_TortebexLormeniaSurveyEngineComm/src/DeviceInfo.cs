/*
 * Classifies a request as desktop, touch, tablet or generic from its user agent, two detection
 * patterns and an optional "height|width" screen string. The patterns are compiled into static
 * Regex fields shared by all instances. They are rebuilt only when a caller passes a pattern
 * string different from the cached one, using a lock with a re-check. All flags are computed once
 * in the constructor and exposed read-only.
 */
using System.Text.RegularExpressions;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
	public class DeviceInfo : IDeviceInfo
	{
		public DeviceInfo(string useragent, string desktopregex, string touchdeviceregex) : this(useragent, desktopregex,touchdeviceregex,null)
		{ }

        private static Regex _desktopregex;

		private static volatile string _desktopregexcache;

		private static Regex _touchdeviceregex;

		private static volatile string _touchdeviceregexcache;

		private readonly int _screenHeight;

		private readonly int _screenWidth;

		private const RegexOptions DetectionRegexOptions = RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.CultureInvariant;
        
		private static readonly object LockObject = new object();

		public DeviceInfo(string useragent, string desktopregex, string touchdeviceregex, string screenRes)
		{
			if (useragent == null)
				useragent = string.Empty;

			// A null pattern becomes empty, and an empty Regex matches every user agent, so every
			// device is then classified as desktop.
			if (desktopregex == null)
				desktopregex = string.Empty;

			if (touchdeviceregex == null)
				touchdeviceregex = string.Empty;

			// For "800|480", height becomes 800 and width 480; a part that fails to parse leaves
			// that dimension at 0.
			if (!string.IsNullOrEmpty(screenRes) && screenRes.Contains("|"))
			{
				ClientVerified = true;
				int.TryParse(screenRes.Split('|')[0],out _screenHeight);
				int.TryParse(screenRes.Split('|')[1],out _screenWidth);
			}
			// A missing user agent or touch pattern forces desktop before any pattern is tried.
			if (string.IsNullOrEmpty(useragent) || string.IsNullOrEmpty(touchdeviceregex))
			{
				IsDesktop = true;
			}
			if (desktopregex != _desktopregexcache)
			{
				lock (LockObject)
				{
					if (desktopregex != _desktopregexcache)
					{
						_desktopregex = new Regex(desktopregex, DetectionRegexOptions);
						_desktopregexcache = desktopregex;
					}
				}
			}
			if (touchdeviceregex != _touchdeviceregexcache)
			{
				lock (LockObject)
				{
					if (touchdeviceregex != _touchdeviceregexcache)
					{
						_touchdeviceregex = new Regex(touchdeviceregex, DetectionRegexOptions);
						_touchdeviceregexcache = touchdeviceregex;
					}
				}
			}
			IsDesktop = IsDesktop || _desktopregex.IsMatch(useragent);

			if (!IsDesktop)
			{
				IsTouch = _touchdeviceregex.IsMatch(useragent);
				// A tablet needs a touch match and a larger dimension above 650; in the 800|480
				// example, 800 > 650 gives a tablet, which is then reported as DeviceType.Desktop.
				IsTablet = IsTouch && System.Math.Max(_screenHeight, _screenWidth) > ScreenHeightThreshold;
			}

			IsMobile = !IsDesktop;

			IsGeneric = IsMobile && !IsTouch;

			if (IsDesktop || IsGeneric)
				ClientVerified = true;

			DeviceType = IsDesktop || IsTablet ? DeviceType.Desktop : (IsTouch ? DeviceType.Touch : DeviceType.Generic);
		}


        private const int ScreenHeightThreshold = 650;
        public bool IsGeneric { get; private set; }

        public bool IsDesktop { get; private set; }

        public bool IsTouch { get; private set; }

        public bool IsMobile { get; private set; }

        public bool IsTablet { get; private set; }

        public bool ClientVerified { get; private set; }

        public string ScreenResolution { get { return string.Format("{0}|{1}", _screenHeight, _screenWidth); } }

        public DeviceType DeviceType { get; private set; }
    }
}
