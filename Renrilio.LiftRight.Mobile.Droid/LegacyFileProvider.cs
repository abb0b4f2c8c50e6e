/*
 * Registers a non-exported file provider under a fixed authority that can grant URI permissions,
 * with shareable paths taken from the file_paths XML resource.
 */
using AndroidX.Core.Content;
using Android.App;
using Android.Content.PM;

namespace Renrilio.LiftRight.Mobile.Droid
{
    [Android.Content.ContentProvider(new [] { "com.solleno.liftrightprovider" }, Exported = false, GrantUriPermissions = true, Name = "renrilio.LiftRight.Mobile.Droid.LegacyFileProvider")]
    [MetaData("android.support.FILE_PROVIDER_PATHS", Resource = "@xml/file_paths")]
	
    public class LegacyFileProvider : FileProvider
    {
    }
}
