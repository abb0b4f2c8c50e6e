/*
 * Copies settings from a private Android shared-preferences file and from the Xamarin.Essentials
 * preference store into the shared saved-preferences store. It ends by setting a flag that the
 * main activity checks so this mapping is skipped on later launches.
 */
using Android.Content;
using Renrilio.LiftRight.Core.Interfaces;

namespace Renrilio.LiftRight.Mobile.Droid
{
    public class LegacyAndroidPreferences
    {
        private readonly ContextWrapper _contextWrapper;
        private readonly ISavedPreferences _sharedSavedPreferences;

        public LegacyAndroidPreferences(
            ContextWrapper contextWrapper,
            ISavedPreferences sharedSavedPreferences)
        {
            _contextWrapper = contextWrapper;
            _sharedSavedPreferences = sharedSavedPreferences;
        }

        public void LoadLegacyPreferences()
        {
            var preferences = _contextWrapper.GetSharedPreferences("LiftRightPrefsFile", FileCreationMode.Private);

            if (preferences != null)
            {
                // Missing keys fall back to false or an empty string, and those defaults are still
                // written to the shared store.
                var isMetricSet = preferences.GetBoolean("MetricBooleanFlag", false);
                var crashlyticsUserId = preferences.GetString("crashlyticsUserId", string.Empty);
                var originalAppVersion = preferences.GetString("original_app_version", string.Empty);
                var originalOsVersion = preferences.GetString("original_os_version", string.Empty);
                
                _sharedSavedPreferences.SetMetricUnitPreferenceValue(isMetricSet);
                _sharedSavedPreferences.SetCrashlyticsUserIdPreferenceValue(crashlyticsUserId);
                _sharedSavedPreferences.SetOriginalAppVersionPreferenceValue(originalAppVersion);
                _sharedSavedPreferences.SetOriginalOsVersionPreferenceValue(originalOsVersion);
            }

            // This sits outside the null check, so the EULA value is copied even when the file is
            // unavailable; a missing key counts as not accepted.
            var acceptedLegacyEula = Xamarin.Essentials.Preferences.Get("eula_version_2", false);
            _sharedSavedPreferences.SetEulaAcceptedPreferenceValue(acceptedLegacyEula);
            // Written last, so an exception above leaves the flag unset and the mapping runs
            // again.
            _sharedSavedPreferences.SetHasMappedLegacyPreferencesValue(true);
        }
    }
}
