/*
 * Exposes stored app preferences as get and set pairs. The boolean pairs cover units, photo saving
 * and acceptance, and the string pairs cover a user id and the original app and OS versions.
 */
namespace Renrilio.LiftRight.Core.Interfaces
{
    public interface ISavedPreferences
    {
        bool GetMetricUnitPreferenceValue();
        void SetMetricUnitPreferenceValue(bool value);

        bool GetPhotoSavePreferenceValue();
        void SetPhotoSavePreferenceValue(bool value);

        bool GetEulaAcceptedPreferenceValue();
        void SetEulaAcceptedPreferenceValue(bool value);

        string GetCrashlyticsUserIdPreferenceValue();
        void SetCrashlyticsUserIdPreferenceValue(string value);

        string GetOriginalAppVersionPreferenceValue();
        void SetOriginalAppVersionPreferenceValue(string value);

        string GetOriginalOsVersionPreferenceValue();
        void SetOriginalOsVersionPreferenceValue(string value);

        /// <summary>
        /// These are boolean once-flags: a caller can read the getter, run the step when it is
        /// false, then set it to true.
        /// </summary>
        bool GetHasMappedLegacyPreferencesValue();

        void SetHasMappedLegacyPreferencesValue(bool value);

        bool GetHasDisplayedIOSDatabaseMessage();

        void SetHasDisplayedIOSDatabaseMessagePreferenceValue(bool value);
    }
}
