/*
 * Keeps each app setting as a key/value pair in Xamarin.Essentials Preferences, which persist
 * across launches. Each setting has a getter and a setter that share one key constant. Getters
 * return false or an empty string when the key was never written, so on first run every flag reads
 * as off and every text reads as unset. Setters overwrite the stored value with no checks.
 */
using Renrilio.LiftRight.Core.Interfaces;
using Xamarin.Essentials;

namespace Renrilio.LiftRight.Mobile.Services
{
    public class SavedPreferences : ISavedPreferences
    {
        /// <summary>
        /// These strings are the stored key names: renaming one strands the values already saved,
        /// and its getter falls back to the default.
        /// </summary>
        private const string MetricUnitPreferenceKey = "MetricUnitPref";
        private const string PhotoSavePreferenceKey = "PhotoSavePref";
        private const string EulaAcceptedPreferenceKey = "EulaAcceptedPref";
        private const string LegacyDBConversionCompletedPreferenceKey = "DBConversionCompletedPref";
        private const string IOSDatabaseMessagePreferenceKey = "IOSDatabaseMessagePref";
        private const string CurrentLiftIdKey = "CurrentIdKey";
        private const string CrashlyticsUserIdPreferenceKey = "CrashlyticsUserIdPref";
        private const string OriginalAppVersionPreferenceKey = "OriginalAppVersionPref";
        private const string OriginalOsVersionPreferenceKey = "OriginalOsVersionPref";
        private const string LegacyValuesMappedPreferenceKey = "LegacyValuesMappedPref";

        public bool GetMetricUnitPreferenceValue()
        {
            // Because the default is false, English units apply until metric is chosen.
            return Preferences.Get(MetricUnitPreferenceKey, false);
        }

        public void SetMetricUnitPreferenceValue(bool value)
        {
            Preferences.Set(MetricUnitPreferenceKey, value);
        }

        public bool GetPhotoSavePreferenceValue()
        {
            return Preferences.Get(PhotoSavePreferenceKey, false);
        }

        public void SetPhotoSavePreferenceValue(bool value)
        {
            Preferences.Set(PhotoSavePreferenceKey, value);
        }

        public bool GetEulaAcceptedPreferenceValue()
        {
            return Preferences.Get(EulaAcceptedPreferenceKey, false);
        }

        public void SetEulaAcceptedPreferenceValue(bool value)
        {
            Preferences.Set(EulaAcceptedPreferenceKey, value);
        }

        public string GetCrashlyticsUserIdPreferenceValue()
        {
            // An empty string comes back both when nothing was stored and when an empty value was
            // saved, so callers cannot tell these apart.
            return Preferences.Get(CrashlyticsUserIdPreferenceKey, string.Empty);
        }

        public void SetCrashlyticsUserIdPreferenceValue(string value)
        {
            Preferences.Set(CrashlyticsUserIdPreferenceKey, value);
        }

        public string GetOriginalAppVersionPreferenceValue()
        {
            return Preferences.Get(OriginalAppVersionPreferenceKey, string.Empty);
        }

        public void SetOriginalAppVersionPreferenceValue(string value)
        {
            Preferences.Set(OriginalAppVersionPreferenceKey, value);
        }

        public string GetOriginalOsVersionPreferenceValue()
        {
            return Preferences.Get(OriginalOsVersionPreferenceKey, string.Empty);
        }

        public void SetOriginalOsVersionPreferenceValue(string value)
        {
            Preferences.Set(OriginalOsVersionPreferenceKey, value);
        }

        public bool GetHasMappedLegacyPreferencesValue()
        {
            return Preferences.Get(LegacyValuesMappedPreferenceKey, false);
        }

        public void SetHasMappedLegacyPreferencesValue(bool value)
        {
            Preferences.Set(LegacyValuesMappedPreferenceKey, value);
        }

        public string GetCurrentLiftIdValue()
        {
            // An empty string here stands for no current lift id being stored.
            return Preferences.Get(CurrentLiftIdKey, string.Empty);
        }

        public void SetCurrentLiftIdValue(string value)
        {
            Preferences.Set(CurrentLiftIdKey, value);
        }

        public bool GetLegacyDBConversionCompletedPreferenceValue()
        {
            // This reads false until the completion flag has been written as true.
            return Preferences.Get(LegacyDBConversionCompletedPreferenceKey, false);
        }

        public void SetLegacyDBConversionCompletedPreferenceValue(bool value)
        {
            Preferences.Set(LegacyDBConversionCompletedPreferenceKey, value);
        }

        public bool GetHasDisplayedIOSDatabaseMessage()
        {
            // Like the other flags, this defaults to false until it is explicitly set.
            return Preferences.Get(IOSDatabaseMessagePreferenceKey, false);
        }

        public void SetHasDisplayedIOSDatabaseMessagePreferenceValue(bool value)
        {
            Preferences.Set(IOSDatabaseMessagePreferenceKey, value);
        }
    }
}
