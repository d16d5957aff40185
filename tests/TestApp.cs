using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Android.Runtime;
using com.lormenia.selfcompapp;
using com.lormenia.selfcompapp.utils;
using CoreLibrary.App;
using CoreLibrary.App.Logging;
using CoreLibrary.Scheduler;
using CoreLibrary.Sychronization;
using Microsoft.AspNetCore.Builder;

namespace Tests
{
    /// <summary>
    /// The app as the phone runs it and the survey server stand-in it syncs with. The application
    /// is created once a process, as the phone does (MainApplication.OnCreate on the Android
    /// stand-in); a test then starts the app's core again on a fresh data folder. A test server
    /// is trusted as the host trusts it (SSL_CERT_FILE), and the app finds it through the brand's
    /// server setting in the app's assets, as a build for that server would ship it.
    /// </summary>
    internal static class TestApp
    {
        private static readonly string Root = Path.Combine(Path.GetTempPath(), "testapp_" + Guid.NewGuid().ToString("N"));
        private static readonly string CertificateFolder = Path.Combine(Root, "certificate");

        [DllImport("libc", SetLastError = true)]
        private static extern int setenv(string name, string value, int overwrite);

        /// <summary>
        /// Before any TLS work of the process: the certificate every test server presents, made by
        /// the server stand-in, is the one trusted certificate, as SSL_CERT_FILE makes it for the host.
        /// </summary>
        [ModuleInitializer]
        internal static void TrustTheServerStandIn()
        {
            setenv("SSL_CERT_FILE", Path.Combine(CertificateFolder, "server.crt"), 1);
            SurveyServer.Program.Start(FreePort(), CertificateFolder).StopAsync().Wait();
            // The app's assets with the brand's server setting that the test servers rewrite.
            CopyFolder(AndroidHost.AssetsDirectory, Path.Combine(Root, "assets"));
            AndroidHost.AssetsDirectory = Path.Combine(Root, "assets");
        }

        /// <summary>
        /// The app started as the phone starts it, then its core started again on a new data
        /// folder (a freshly installed app), with its background services stopped: the tests run
        /// the queued work themselves.
        /// </summary>
        public static void StartOnNewDataFolder(string dataFolder = null)
        {
            if (MainApplication.AppContext == null)
            {
                AndroidHost.DataDirectory = Path.Combine(Root, "first");
                SelfCompMobile.Instance.ResetInitialized();
                new MainApplication(IntPtr.Zero, JniHandleOwnership.DoNotTransfer).OnCreate();
            }

            AndroidHost.DataDirectory = dataFolder ?? Path.Combine(Root, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(AndroidHost.DataDirectory);
            SelfCompMobile.Instance.ResetInitialized();
            MultiServerManager.Instance.ClearPathProviders();
            EventLogger.Initialize(AndroidUtils.ParentFileDirectory());
            SelfCompMobileInitializer.Initialize();
            SelfCompMobile.Instance.GetService<ISyncTaskService>().Stop();
            SelfCompMobile.Instance.GetService<IScheduledJobService>().Stop();
        }

        /// <summary>
        /// The survey server stand-in on a free loopback port over a copy of its example folder,
        /// set as the brand's default survey server; the app reads it at its next start.
        /// </summary>
        public static WebApplication StartServer(string serverFolder, out string serverUrl)
        {
            CopyFolder(Path.Combine(SyncJobsTests.RepositoryRoot(), "stubs", "Server", "example"), serverFolder);
            File.Copy(Path.Combine(CertificateFolder, "server.pfx"), Path.Combine(serverFolder, "server.pfx"));
            File.Copy(Path.Combine(CertificateFolder, "server.crt"), Path.Combine(serverFolder, "server.crt"));
            var port = FreePort();
            var server = SurveyServer.Program.Start(port, serverFolder);
            serverUrl = "https://127.0.0.1:" + port;
            var brand = File.ReadAllText(Path.Combine(SyncJobsTests.RepositoryRoot(), "010_CoreLibrary", "Assets", "brand.json"));
            File.WriteAllText(Path.Combine(AndroidHost.AssetsDirectory, "brand.json"), brand.Replace("https://127.0.0.1:8443", serverUrl));
            return server;
        }

        internal static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        internal static void CopyFolder(string from, string to)
        {
            foreach (var file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                var target = Path.Combine(to, Path.GetRelativePath(from, file));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
        }
    }
}
