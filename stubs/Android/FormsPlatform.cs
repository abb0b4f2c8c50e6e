// Stand-in for Xamarin.Forms' Android platform (Xamarin.Forms.Platform.Android): Forms.Init does the
// platform's part for Xamarin.Forms (platform services, idiom, system resources, main thread), and
// FormsAppCompatActivity loads the application and starts it when the activity starts. Nothing is
// drawn: the device runner shows the screen as text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;
using XForms = Xamarin.Forms;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        private XForms.Application _application;

        public int TabLayoutResource { get; set; }

        public int ToolbarResource { get; set; }

        protected void LoadApplication(XForms.Application application)
        {
            _application = application;
            application.DescendantAdded += (s, e) => EnablePage(e.Element);
            EnablePage(application.MainPage);
        }

        /// <summary>Pages show alerts once the platform has them, as a renderer would mark them.</summary>
        private static void EnablePage(XForms.Element element)
        {
            if (element is XForms.Page page) page.IsPlatformEnabled = true;
        }

        protected override void OnStart()
        {
            base.OnStart();
            _application?.SendStart();
        }
    }

    public static class Forms
    {
        private static string[] _flags = new string[0];

        public static void SetFlags(params string[] flags) => _flags = flags;

        public static void Init(global::Android.Content.Context activity, global::Android.OS.Bundle bundle)
        {
            // DependencyService finds the XAML resources loader in the loaded assemblies.
            Assembly.Load("Xamarin.Forms.Xaml");
            SynchronizationContext.SetSynchronizationContext(global::Android.DeviceStandIn.MainThread);
            XForms.Device.PlatformServices = new PlatformServices();
            XForms.Device.SetIdiom(global::Android.DeviceStandIn.Tablet ? XForms.TargetIdiom.Tablet : XForms.TargetIdiom.Phone);
            XForms.Device.SetFlags(_flags);
            XForms.DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
        }

        private class SystemResourcesProvider : ISystemResourcesProvider
        {
            /// <summary>
            /// An empty dictionary here, where the Android platform supplies system styles such as
            /// the title, body and caption text styles.
            /// </summary>
            public IResourceDictionary GetSystemResources() => new XForms.ResourceDictionary();
        }

        private class PlatformServices : IPlatformServices
        {
            public bool IsInvokeRequired => Environment.CurrentManagedThreadId != global::Android.DeviceStandIn.MainThreadId;

            public string RuntimePlatform => XForms.Device.Android;

            public OSAppTheme RequestedTheme => OSAppTheme.Light;

            public void BeginInvokeOnMainThread(Action action) => global::Android.DeviceStandIn.Post(action);

            /// <summary>
            /// No ticker here, where the Android platform returns one that times animation frames.
            /// </summary>
            public Ticker CreateTicker() => null;

            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

            public string GetHash(string input) => GetMD5Hash(input);

            public string GetMD5Hash(string input) => BitConverter.ToString(MD5.HashData(Encoding.UTF8.GetBytes(input))).Replace("-", "");

            public double GetNamedSize(XForms.NamedSize size, Type targetElementType, bool useOldSizes) =>
                size switch { XForms.NamedSize.Micro => 10, XForms.NamedSize.Small => 14, XForms.NamedSize.Medium => 17, XForms.NamedSize.Large => 22, _ => 14 };

            public XForms.Color GetNamedColor(string name) => XForms.Color.Default;

            /// <summary>
            /// Gives no stream here, where the Android platform downloads the URI.
            /// </summary>
            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => Task.FromResult<Stream>(null);

            public IIsolatedStorageFile GetUserStoreForApplication() => null;

            public void OpenUriAction(Uri uri) => global::Android.DeviceStandIn.Out.WriteLine("Launcher opens " + uri);

            public void StartTimer(TimeSpan interval, Func<bool> callback) =>
                Task.Delay(interval).ContinueWith(_ => BeginInvokeOnMainThread(() => { if (callback()) StartTimer(interval, callback); }));

            public void QuitApplication()
            {
            }

            /// <summary>
            /// A fixed 100 by 40 here, where the Android platform measures the native view within
            /// the constraints.
            /// </summary>
            public XForms.SizeRequest GetNativeSize(XForms.VisualElement view, double widthConstraint, double heightConstraint) =>
                new XForms.SizeRequest(new XForms.Size(100, 40));
        }
    }
}
