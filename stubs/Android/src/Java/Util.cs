// Stands in for the Android SDK: the Java.Util, Java.Util.Concurrent, Java.Util.Regex, Java.IO and Java.Net types that the app names.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Java.Util
{
    public enum CalendarField
    {
        Year = 1, Month = 2, Date = 5, DayOfMonth = 5, DayOfYear = 6, DayOfWeek = 7, HourOfDay = 11, Hour = 10,
        Minute = 12, Second = 13, Millisecond = 14,
    }

    /// <summary>A calendar in local time; DayOfWeek is 1 (Sunday) to 7 (Saturday) as in Java.</summary>
    public class Calendar : Java.Lang.Object
    {
        private DateTime _time;

        private Calendar(DateTime time)
        {
            _time = time;
        }

        public static Calendar Instance => new Calendar(DateTime.Now);

        public long TimeInMillis
        {
            get => new DateTimeOffset(_time).ToUnixTimeMilliseconds();
            set => _time = DateTimeOffset.FromUnixTimeMilliseconds(value).LocalDateTime;
        }

        public void Set(CalendarField field, int value)
        {
            switch (field)
            {
                case CalendarField.Year: _time = _time.AddYears(value - _time.Year); break;
                case CalendarField.Month: _time = _time.AddMonths(value - (_time.Month - 1)); break;
                case CalendarField.DayOfMonth: _time = _time.AddDays(value - _time.Day); break;
                case CalendarField.DayOfYear: _time = _time.AddDays(value - _time.DayOfYear); break;
                case CalendarField.DayOfWeek: _time = _time.AddDays(value - ((int)_time.DayOfWeek + 1)); break;
                case CalendarField.HourOfDay: _time = _time.AddHours(value - _time.Hour); break;
                case CalendarField.Hour: _time = _time.AddHours(value - _time.Hour % 12); break;
                case CalendarField.Minute: _time = _time.AddMinutes(value - _time.Minute); break;
                case CalendarField.Second: _time = _time.AddSeconds(value - _time.Second); break;
                default: _time = _time.AddMilliseconds(value - _time.Millisecond); break;
            }
        }

        public void Add(CalendarField field, int amount)
        {
            switch (field)
            {
                case CalendarField.Year: _time = _time.AddYears(amount); break;
                case CalendarField.Month: _time = _time.AddMonths(amount); break;
                case CalendarField.DayOfMonth:
                case CalendarField.DayOfYear:
                case CalendarField.DayOfWeek: _time = _time.AddDays(amount); break;
                case CalendarField.HourOfDay:
                case CalendarField.Hour: _time = _time.AddHours(amount); break;
                case CalendarField.Minute: _time = _time.AddMinutes(amount); break;
                case CalendarField.Second: _time = _time.AddSeconds(amount); break;
                default: _time = _time.AddMilliseconds(amount); break;
            }
        }
    }

    public class Locale : Java.Lang.Object
    {
        private static Locale _default;

        public Locale(string language)
            : this(language, string.Empty)
        {
        }

        public Locale(string language, string country)
        {
            Language = (language ?? string.Empty).ToLowerInvariant();
            Country = (country ?? string.Empty).ToUpperInvariant();
        }

        public static Locale SimplifiedChinese { get; } = new Locale("zh", "CN");
        public static Locale TraditionalChinese { get; } = new Locale("zh", "TW");

        public static Locale Default
        {
            get => _default ?? (_default = FromCulture(CultureInfo.CurrentUICulture));
            set => _default = value;
        }

        public string Language { get; }
        public string Country { get; }

        /// <summary>
        /// This gives the culture's native name, such as "français (France)" for fr_FR, while Java
        /// gives the name in the default locale, such as "French (France)" when the default is
        /// English.
        /// </summary>
        public string DisplayName
        {
            get
            {
                try
                {
                    var culture = ToCulture();
                    return string.IsNullOrEmpty(culture.NativeName) ? Language : culture.NativeName;
                }
                catch (CultureNotFoundException)
                {
                    return Language;
                }
            }
        }

        public CultureInfo ToCulture() => new CultureInfo(Country.Length > 0 ? Language + "-" + Country : Language);

        public string ToLanguageTag() => Country.Length > 0 ? Language + "-" + Country : Language;

        public override string ToString() => Country.Length > 0 ? Language + "_" + Country : Language;

        public override bool Equals(object obj) => obj is Locale other && other.Language == Language && other.Country == Country;

        public override int GetHashCode() => ToString().GetHashCode();

        internal static Locale FromCulture(CultureInfo culture)
        {
            var parts = culture.Name.Split('-');
            return new Locale(parts.Length > 0 && parts[0].Length > 0 ? parts[0] : "en", parts.Length > 1 ? parts[parts.Length - 1] : string.Empty);
        }
    }

    public interface IEnumeration
    {
        bool HasMoreElements { get; }
        Java.Lang.Object NextElement();
    }

    public static class Collections
    {
        public static System.Collections.IList List(IEnumeration enumeration)
        {
            var list = new List<Java.Lang.Object>();
            while (enumeration != null && enumeration.HasMoreElements)
            {
                list.Add(enumeration.NextElement());
            }

            return list;
        }
    }
}

namespace Java.Util.Concurrent
{
    public sealed class TimeUnit : Java.Lang.Object
    {
        private readonly long _millis;

        private TimeUnit(long millis)
        {
            _millis = millis;
        }
        public static TimeUnit Seconds { get; } = new TimeUnit(1000);

        public long ToMillis(long duration) => duration * _millis;
    }

    public class TimeoutException : Java.Lang.Exception
    {
    }
}

namespace Java.Util.Regex
{
    public sealed class Pattern : Java.Lang.Object
    {
        private readonly System.Text.RegularExpressions.Regex _regex;

        private Pattern(string pattern)
        {
            // The pattern is compiled as a .NET regular expression, so Java-only syntax such as
            // possessive quantifiers or \p{Alpha} is rejected or read differently.
            _regex = new System.Text.RegularExpressions.Regex(pattern);
        }

        public static Pattern Compile(string pattern) => new Pattern(pattern);

        /// <summary>
        /// A null input is matched as an empty string, while Java throws NullPointerException.
        /// </summary>
        public Matcher Matcher(string input) => new Matcher(_regex, input ?? string.Empty);
    }

    public sealed class Matcher : Java.Lang.Object
    {
        private readonly System.Text.RegularExpressions.Regex _regex;
        private readonly string _input;
        private System.Text.RegularExpressions.Match _match;

        internal Matcher(System.Text.RegularExpressions.Regex regex, string input)
        {
            _regex = regex;
            _input = input;
        }

        /// <summary>Finds the next match, as Java's Matcher.find does.</summary>
        public bool Find()
        {
            _match = _match == null ? _regex.Match(_input) : _match.NextMatch();
            return _match.Success;
        }

        /// <summary>
        /// This gives null when there is no current match or the group does not exist, while Java
        /// throws IllegalStateException or IndexOutOfBoundsException.
        /// </summary>
        public string Group(int group) => _match != null && _match.Success && _match.Groups[group].Success ? _match.Groups[group].Value : null;
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string path)
        {
            Path = path;
        }

        public File(File parent, string child)
            : this(System.IO.Path.Combine(parent.Path, child))
        {
        }

        public File(string parent, string child)
            : this(System.IO.Path.Combine(parent, child))
        {
        }

        public string Path { get; }
        public string AbsolutePath => System.IO.Path.GetFullPath(Path);
        public string Parent => System.IO.Path.GetDirectoryName(AbsolutePath);

        /// <summary>
        /// The prefix is not checked, while Java throws IllegalArgumentException when it is shorter
        /// than three characters; the name here is the prefix, a 32-digit hex GUID, then the suffix
        /// or ".tmp".
        /// </summary>
        public static File CreateTempFile(string prefix, string suffix, File directory)
        {
            var folder = directory?.Path ?? System.IO.Path.GetTempPath();
            System.IO.Directory.CreateDirectory(folder);
            var path = System.IO.Path.Combine(folder, prefix + Guid.NewGuid().ToString("N") + (suffix ?? ".tmp"));
            System.IO.File.WriteAllBytes(path, new byte[0]);
            return new File(path);
        }

        public override string ToString() => Path;
    }
}

namespace Java.Net
{
    /// <summary>The device's network interfaces (none are listed on the host).</summary>
    public class NetworkInterface : Java.Lang.Object
    {
        public string Name { get; private set; }

        public static Java.Util.IEnumeration NetworkInterfaces => new EmptyEnumeration();

        public byte[] GetHardwareAddress() => null;

        private sealed class EmptyEnumeration : Java.Lang.Object, Java.Util.IEnumeration
        {
            public bool HasMoreElements => false;

            public Java.Lang.Object NextElement() => throw new InvalidOperationException();
        }
    }
}

namespace Java.IO
{
    public class IOException : Java.Lang.Exception
    {
        public IOException()
        {
        }

        public IOException(string message) : base(message)
        {
        }
    }

    public class FileNotFoundException : IOException
    {
        public FileNotFoundException(string message) : base(message)
        {
        }
    }
}
