// Stands in for the Android SDK: Android.Provider (device settings, the camera app's capture intents and the gallery's picks).
using System;
using System.Collections.Generic;
using System.IO;
using Android.App;
using Android.Content;
using Android.Runtime;

namespace Android.Provider
{
    public static class Settings
    {
        /// <summary>The device's settings, by name; the host sets those it needs.</summary>
        public static Dictionary<string, string> HostValues { get; } = new Dictionary<string, string>
        {
            { "android_id", "0123456789abcdef" },
        };

        private static string Get(string name)
        {
            lock (HostValues)
            {
                return HostValues.TryGetValue(name, out var value) ? value : null;
            }
        }

        public static class Secure
        {
            public const string AndroidId = "android_id";

            public static string GetString(ContentResolver resolver, string name) => Get(name);
        }

        public static class System
        {
            public static string GetString(ContentResolver resolver, string name) => Get(name);
        }
    }

    /// <summary>The capture intents of the device's camera app and the gallery's picks, which hand back the file the host gave them.</summary>
    public static class MediaStore
    {
        public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
        public const string ActionVideoCapture = "android.media.action.VIDEO_CAPTURE";
        public const string ExtraOutput = "output";

        private static readonly List<string> Pictures = new List<string>();

        /// <summary>Whether the camera app takes the intent (a capture intent, on a device whose camera the host gave a file), or the gallery (a pick of an image).</summary>
        internal static bool CanCapture(Intent intent)
        {
            return (intent.Action == ActionImageCapture || intent.Action == ActionVideoCapture)
                && (AndroidHost.CameraImageFile != null || AndroidHost.CameraVideoFile != null)
                || intent.Action == Intent.ActionGetContent && intent.Type != null && intent.Type.StartsWith("image/");
        }

        /// <summary>Copies the host's file to the output the intent names (or a new file) and answers with its uri; the gallery answers with the content uri of the picture the host gave it.</summary>
        internal static (Result code, Intent data) Capture(Context context, Intent intent)
        {
            if (intent.Action == Intent.ActionGetContent)
            {
                // With no picture the user backs out of the gallery.
                var picture = AndroidHost.GalleryImageFile;
                if (picture == null || !File.Exists(picture))
                {
                    return (Result.Canceled, null);
                }

                lock (Pictures)
                {
                    Pictures.Add(picture);
                    return (Result.Ok, new Intent().SetData(Android.Net.Uri.Parse("content://media/external/images/media/" + Pictures.Count)));
                }
            }

            var source = intent.Action == ActionImageCapture ? AndroidHost.CameraImageFile : AndroidHost.CameraVideoFile;
            if (source == null || !File.Exists(source))
            {
                return (Result.Canceled, null);
            }

            var output = intent.Extras?.Get(ExtraOutput) as Android.Net.Uri;
            var target = output != null ? output.Path : Path.Combine(context.ExternalCacheDir.Path, Guid.NewGuid().ToString("N") + Path.GetExtension(source));
            if (!string.IsNullOrEmpty(target) && AndroidX.Core.Content.FileProvider.TryResolve(output, out var resolved))
            {
                target = resolved;
            }

            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(target)));
            File.Copy(source, target, true);
            return (Result.Ok, new Intent().SetData(Android.Net.Uri.FromFile(new Java.IO.File(target))));
        }

        /// <summary>The file of a picture the gallery handed out, by its content uri.</summary>
        internal static bool TryResolve(Android.Net.Uri uri, out string path)
        {
            path = null;
            lock (Pictures)
            {
                if (uri.ToString().StartsWith("content://media/external/images/media/") && int.TryParse(uri.LastPathSegment, out var number) && number >= 1 && number <= Pictures.Count)
                {
                    path = Pictures[number - 1];
                }
            }

            return path != null;
        }
    }
}

namespace Android.Provider
{
    public static class IOpenableColumns
    {
        public const string DisplayName = "_display_name";
        public const string Size = "_size";
    }
}

namespace Android.Database
{
    public interface ICursor : IJavaObject
    {
        int Count { get; }
        bool MoveToFirst();
        bool MoveToNext();
        int GetColumnIndex(string columnName);
        string GetString(int columnIndex);
        long GetLong(int columnIndex);
        void Close();
    }

    /// <summary>Rows of strings, read from before the first row.</summary>
    public class MatrixCursor : Java.Lang.Object, ICursor
    {
        private readonly string[] _columns;
        private readonly string[][] _rows;
        private int _position = -1;

        public MatrixCursor(string[] columnNames, string[][] rows)
        {
            _columns = columnNames;
            _rows = rows;
        }

        public int Count => _rows.Length;

        public bool MoveToFirst()
        {
            _position = 0;
            return _rows.Length > 0;
        }

        public bool MoveToNext()
        {
            _position++;
            return _position < _rows.Length;
        }

        public int GetColumnIndex(string columnName) => Array.IndexOf(_columns, columnName);

        public string GetString(int columnIndex) => _rows[_position][columnIndex];

        public long GetLong(int columnIndex) => long.Parse(_rows[_position][columnIndex]);

        public void Close()
        {
        }
    }
}
