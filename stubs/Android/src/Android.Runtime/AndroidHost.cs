// Stands in for the Android SDK: the device side that the host program drives (folders, the main thread, started activities and services, and what camera, gallery, microphone, location and scanner return).
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content;

namespace Android.Runtime
{
    public static class AndroidHost
    {
        private static string _dataDirectory;

        /// <summary>The app's Resources folder (layout, values, xml).</summary>
        public static string ResourcesDirectory { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");

        /// <summary>The app's assets folder (file:///android_asset/).</summary>
        public static string AssetsDirectory { get; set; } = Path.Combine(AppContext.BaseDirectory, "Assets");

        /// <summary>The app's private data folder; FilesDir, CacheDir and the preferences live under it.</summary>
        public static string DataDirectory
        {
            get => _dataDirectory ?? (_dataDirectory = Path.Combine(AppContext.BaseDirectory, "appdata"));
            set => _dataDirectory = value;
        }

        public static string PackageName { get; set; } = "com.lormenia.selfcompapp";

        /// <summary>Activities the app asked to start, in order; the host creates and drives them.</summary>
        public static List<Android.App.ActivityStart> StartedActivities { get; } = new List<Android.App.ActivityStart>();

        /// <summary>The task's activities as the host keeps them, the root first.</summary>
        public static List<Android.App.Activity> Activities { get; } = new List<Android.App.Activity>();

        /// <summary>Whether the user grants the permissions the app asks for.</summary>
        public static bool GrantPermissionsOnRequest { get; set; } = true;

        /// <summary>Intents passed to StartService, in order.</summary>
        public static List<Intent> StartedServices { get; } = new List<Intent>();

        /// <summary>Intents passed to SendBroadcast, in order.</summary>
        public static List<Intent> SentBroadcasts { get; } = new List<Intent>();

        /// <summary>Short messages shown by Toast.</summary>
        public static List<string> Toasts { get; } = new List<string>();

        /// <summary>Dialogs currently showing, newest last.</summary>
        public static List<Android.App.Dialog> ShowingDialogs { get; } = new List<Android.App.Dialog>();

        /// <summary>File the camera hands back for a photo or a video.</summary>
        public static string CameraImageFile { get; set; }

        public static string CameraVideoFile { get; set; }

        /// <summary>File the microphone recording is copied from.</summary>
        public static string MicrophoneAudioFile { get; set; }

        /// <summary>Picture the gallery hands back when the user picks one.</summary>
        public static string GalleryImageFile { get; set; }

        /// <summary>Value the barcode scanner reads.</summary>
        public static string BarcodeValue { get; set; }

        /// <summary>Position the location providers report; null while no fix is known.</summary>
        public static double? Latitude { get; set; }

        public static double? Longitude { get; set; }

        /// <summary>Permissions the user granted; others are denied.</summary>
        public static HashSet<string> GrantedPermissions { get; } = new HashSet<string>();

        /// <summary>Whether the device has a network connection, and of which kind.</summary>
        public static bool NetworkConnected { get; set; } = true;

        public static Android.Net.ConnectivityType NetworkType { get; set; } = Android.Net.ConnectivityType.Wifi;

        /// <summary>The name of an app or framework resource id ("send_button" for Resource.Id.send_button), or null.</summary>
        public static string ResourceName(int id) => Android.Content.Res.Resources.TryLookup(id, out var entry) ? entry.name : null;

        /// <summary>Runs the work posted to the main thread (Handler.Post, RunOnUiThread) that is due now.</summary>
        public static int RunMainThreadWork() => Android.OS.Looper.MainLooper.RunPending();

        internal static void EnsureDirectory(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }
    }
}
