// Stands in for the Android SDK: the framework's own resources (Android.Resource) and permissions (Android.Manifest).
namespace Android
{
    public static class Resource
    {
        public static class Id
        {
            public const int Content = 16908290;
            public const int List = 16908298;
            public const int Title = 16908310;
            public const int Summary = 16908304;
        }

        public static class Layout
        {
            public const int SimpleListItem1 = 17367043;
        }

        public static class String
        {
            public const int Ok = 17039370;
            public const int Cancel = 17039360;
        }
    }

    public static class Manifest
    {
        public static class Permission
        {
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
            public const string Camera = "android.permission.CAMERA";
            public const string RecordAudio = "android.permission.RECORD_AUDIO";
        }
    }
}

namespace Android.Util
{
    public class AndroidRuntimeException : Java.Lang.RuntimeException
    {
        public AndroidRuntimeException(string message) : base(message)
        {
        }
    }
}

namespace Android.OS
{
    public sealed class LocaleList : Java.Lang.Object
    {
        private static LocaleList _default;
        private readonly Java.Util.Locale[] _locales;

        public LocaleList(params Java.Util.Locale[] locales)
        {
            _locales = locales ?? new Java.Util.Locale[0];
        }

        public static LocaleList Default
        {
            get => _default ?? new LocaleList(Java.Util.Locale.Default);
            // Stores null or an empty list without error, where Android rejects both with an
            // exception; after null, Default falls back to a new list holding
            // Java.Util.Locale.Default.
            set
            {
                _default = value;
                if (value != null && value.Size() > 0)
                {
                    Java.Util.Locale.Default = value.Get(0);
                }
            }
        }

        public int Size() => _locales.Length;

        public Java.Util.Locale Get(int index) => _locales[index];
    }
}
