/*
 * Starts the Xamarin.Forms app as the launcher activity, initializing Xamarin.Essentials and Forms
 * before loading the App, then locks the screen orientation by device type. When the saved
 * preferences lack the mapped flag, it copies legacy Android preferences into them. Permission
 * results are also forwarded to Xamarin.Essentials.
 */
using Android.App;
using Android.Runtime;
using Android.Content.PM;
using Android.Content;
using Android.Views;
using Android.Content.Res;
using Xamarin.Forms;
using Android.Media;
using Android.OS;
using Android.Provider;
using Renrilio.LiftRight.Mobile.Services;
using Xamarin.Forms.Platform.Android;
using ConfigChanges = Android.Content.PM.ConfigChanges;
using AndroidApp = Android.App.Application;
using AndroidOs = Android.OS.Build;
using XamarinEssentials = Xamarin.Essentials.Platform;
using Renrilio.LiftRight.Core.Interfaces;
using Android.Views.InputMethods;

namespace Renrilio.LiftRight.Mobile.Droid
{
    [Activity(Label = "@string/ApplicationName", MainLauncher = true, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    public class MainActivity : FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Layout resources must be set before base.OnCreate so the Forms activity can inflate
            // the tab bar and toolbar.
            TabLayoutResource = Resource.Layout.Tabbar;
            ToolbarResource = Resource.Layout.Toolbar;

            base.OnCreate(savedInstanceState);

            // These flags have to be set before Forms.Init for the experimental features to take
            // effect.
            Forms.SetFlags("Shell_Experimental", "Visual_Experimental", "CollectionView_Experimental", "FastRenderers_Experimental");
            XamarinEssentials.Init(this, savedInstanceState);
            Forms.Init(this, savedInstanceState);
            
            Window.SetSoftInputMode(SoftInput.AdjustResize);
            LoadApplication(new App());
            LockRotation(GetOrientation());

            SavedPreferences savedPreferences = new SavedPreferences();

            // Legacy mapping runs only until LoadLegacyPreferences sets this flag at its end.
            if (savedPreferences.GetHasMappedLegacyPreferencesValue())
            {
                return;
            }

            LegacyAndroidPreferences legacySharedPrefs = new LegacyAndroidPreferences(this, savedPreferences);
            legacySharedPrefs.LoadLegacyPreferences();
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            // Lets Xamarin.Essentials complete its pending permission requests before the base
            // handling runs.
            XamarinEssentials.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        void LockRotation(ScreenOrientation orientation)
        {
            // Only portrait and landscape are applied; any other value leaves RequestedOrientation
            // unchanged.
            switch (orientation)
            {
                case ScreenOrientation.Portrait:
                    RequestedOrientation = ScreenOrientation.Portrait;
                    break;
                case ScreenOrientation.Landscape:
                    RequestedOrientation = ScreenOrientation.Landscape;
                    break;
            }
        }

        private ScreenOrientation GetOrientation()
        {
            // Tablets lock to landscape; phones and every other idiom lock to portrait.
            switch (Device.Idiom)
            {
                case TargetIdiom.Phone: return ScreenOrientation.Portrait;
                case TargetIdiom.Tablet: return ScreenOrientation.Landscape;
                default: return ScreenOrientation.Portrait;
            }
        }
    }
}
