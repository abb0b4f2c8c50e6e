// Stand-in for Xamarin.Essentials on the Android device stand-in: Preferences in shared_prefs/ as
// Android keeps them, FileSystem's files/ and cache/, Connectivity, Email handed to the device's mail
// composer (outbox/), Launcher, and Platform's start and permission calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using Android;
using AndroidContext = Android.App.Application;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        private static Android.Content.ISharedPreferences Shared =>
            AndroidContext.Context.GetSharedPreferences(AndroidContext.Context.PackageName + ".xamarinessentials", Android.Content.FileCreationMode.Private);

        public static bool Get(string key, bool defaultValue) => Shared.GetBoolean(key, defaultValue);

        public static string Get(string key, string defaultValue) => Shared.GetString(key, defaultValue);

        public static void Set(string key, bool value) => Shared.Put(key, value);

        /// <summary>
        /// A null value is stored as an empty string here, whereas Xamarin.Essentials removes the
        /// key.
        /// </summary>
        public static void Set(string key, string value) => Shared.Put(key, value ?? "");
    }

    public static class FileSystem
    {
        public static string AppDataDirectory => AndroidContext.Context.FilesDir;

        public static string CacheDirectory => AndroidContext.Context.CacheDir;
    }

    public enum NetworkAccess { Unknown = 0, None = 1, Local = 2, ConstrainedInternet = 3, Internet = 4 }

    public static class Connectivity
    {
        public static NetworkAccess NetworkAccess =>
            DeviceStandIn.Online ?? NetworkInterface.GetIsNetworkAvailable() ? NetworkAccess.Internet : NetworkAccess.None;
    }

    public enum EmailBodyFormat { PlainText = 0, Html = 1 }

    public class EmailAttachment
    {
        public EmailAttachment(string fullPath) => FullPath = fullPath;

        public string FullPath { get; }
    }

    public class EmailMessage
    {
        public string Subject { get; set; }
        public string Body { get; set; }
        public EmailBodyFormat BodyFormat { get; set; }
        public List<EmailAttachment> Attachments { get; set; } = new List<EmailAttachment>();
    }

    public class FeatureNotSupportedException : NotSupportedException
    {
    }

    public static class Email
    {
        /// <summary>The device's mail composer: each message in a folder of outbox/ with its attachments.</summary>
        public static Task ComposeAsync(EmailMessage message)
        {
            var outbox = Path.Combine(DeviceStandIn.Root, "outbox");
            // Each call writes a numbered folder under outbox/, such as 003 when two exist, where
            // Xamarin.Essentials opens the device's mail app.
            var folder = Directory.CreateDirectory(Path.Combine(outbox, (Directory.GetDirectories(outbox).Length + 1).ToString("000"))).FullName;
            File.WriteAllText(Path.Combine(folder, "message.txt"), $"Subject: {message.Subject}\nFormat: {message.BodyFormat}\n\n{message.Body}");
            foreach (var attachment in message.Attachments)
                File.Copy(attachment.FullPath, Path.Combine(folder, Path.GetFileName(attachment.FullPath)), true);
            DeviceStandIn.Out.WriteLine($"Mail composer: \"{message.Subject}\", attachments: {string.Join(", ", message.Attachments.Select(a => Path.GetFileName(a.FullPath)))} ({folder})");
            return Task.CompletedTask;
        }
    }

    public static class Launcher
    {
        public static Task OpenAsync(Uri uri)
        {
            DeviceStandIn.Out.WriteLine("Launcher opens " + uri);
            return Task.CompletedTask;
        }
    }

    public static class Platform
    {
        /// <summary>
        /// Does nothing here, where Xamarin.Essentials keeps track of the current activity from
        /// this call on.
        /// </summary>
        public static void Init(Android.App.Activity activity, Android.OS.Bundle bundle)
        {
        }

        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults)
        {
        }
    }
}
