namespace Tortebex.Lormenia.SurveyEngine.Common
{
	/// <summary>
	/// Bit fields are bellow:
	/// <list type="number">
	/// <item>
	/// 	<description>= 0x00000001</description>
	/// </item>
	/// <item>
	/// 	<description>= 0x00000002</description>
	/// </item>
	/// <item>
	/// 	<description>= 0x00000004</description>
	/// </item>
	/// <item>
	/// 	<description>= 0x00000008</description>
	/// </item>
	/// <item>
	/// 	<description>= 0x00000010</description>
	/// </item>
	/// <item>
	/// 	<description>= 0x00000020</description>
	/// </item>
	/// <item>
	///		<description>= 0x00000040</description>
	/// </item>
	/// <item>
	///		<description>= 0x00000080</description>
	///</item>
	/// <item>
	///		<description>= 0x00000100</description>
	/// </item>
	/// <item>
	///		<description>= 0x00000200</description>
	/// </item>
	/// <item>
	///		<description>= 0x00000400</description>
	/// </item>
	/// <item>
	///		<description>= 0x00000800</description>
	///</item>
	/// <item>
	///		<description>= 0x00001000</description>
	/// </item>
	/// <item>
	///		<description>= 0x00002000</description>
	///</item>
	/// <item>
	///		<description>= 0x00004000</description>
	///</item>
	/// <item>
	///		<description>= 0x00008000</description>
	///</item>
	/// </list>
	/// </summary>
	public sealed class ErrorTypes
	{
		/// <summary>
		/// Constants only, so no instances are made.
		/// </summary>
		private ErrorTypes()
		{
		}


		/// <summary>
		/// Each value is a distinct power of two, so errors combine with | and are tested with
		/// &amp;, e.g. MISSING_REQUIRED | RANGE_ERROR = 1025. The next free bit after EMAIL_ERROR
		/// is 262144.
		/// </summary>
		public const int MISSING_REQUIRED = 1;
		public const int EXCLUSIVITY = 2;
		public const int SIZE_EXCEEDED = 4;
		public const int NOT_SPECIFIED = 8;
		public const int NOT_SELECTED = 16;
		public const int RANK_ORDER = 32;
		public const int USER_DETECTED = 64;
		public const int NUMERIC_ERROR = 128;
		public const int PRECISION_ERROR = 256;
		public const int SCALE_ERROR = 512;
		public const int RANGE_ERROR = 1024;
		public const int MULTI_ITEMS_SELECTED = 2048;
		public const int XSS_SAFE_ERROR = 4096;
		public const int MULTI_SUM = 8192;
		public const int DATE_ERROR = 16384;
		public const int PASSWORD_ERROR = 32768;
		public const int MAXDIFF= 65536;
		public const int EMAIL_ERROR = 131072;
	}
}
