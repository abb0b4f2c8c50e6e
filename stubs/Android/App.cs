// Stand-in for Android's Android.App, Android.OS, Android.Views and Android.Runtime types that the
// head uses, with the activity lifecycle calls the device runner makes (PerformCreate, PerformStart).
using System;
using Android.Content;
using Android.Content.PM;

namespace Android.App
{
    public class Application : ContextWrapper
    {
        public static Context Context { get; } = new Application();
    }

    public class Activity : ContextWrapper
    {
        public Views.Window Window { get; } = new Views.Window();

        public ScreenOrientation RequestedOrientation { get; set; } = ScreenOrientation.Unspecified;

        public void PerformCreate(OS.Bundle savedInstanceState) => OnCreate(savedInstanceState);

        public void PerformStart() => OnStart();

        /// <summary>
        /// Empty here; Android's Activity.OnCreate sets up the activity and throws
        /// SuperNotCalledException when a subclass skips calling it.
        /// </summary>
        protected virtual void OnCreate(OS.Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [Runtime.GeneratedEnum] Permission[] grantResults)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class MetaDataAttribute : Attribute
    {
        public MetaDataAttribute(string name) => Name = name;
        public string Name { get; }
        public string Resource { get; set; }
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }

    public static class Build
    {
    }
}

namespace Android.Views
{
    public enum SoftInput { AdjustResize = 16 }

    public class Window
    {
        /// <summary>
        /// Does nothing in this stub, unlike Android, where it sets how the window resizes for the
        /// on-screen keyboard.
        /// </summary>
        public void SetSoftInputMode(SoftInput mode)
        {
        }
    }
}

namespace Android.Views.InputMethods
{
    public class InputMethodManager
    {
    }
}

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public class GeneratedEnumAttribute : Attribute
    {
    }
}

namespace Android.Media
{
    public class MediaScannerConnection
    {
    }
}

namespace Android.Provider
{
    public static class MediaStore
    {
    }
}

namespace Android.Database
{
    public interface ICursor
    {
    }
}
