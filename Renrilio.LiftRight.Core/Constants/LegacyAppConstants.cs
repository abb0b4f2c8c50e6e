/*
 * Holds exact preference key strings, several of which differ from their constant names.
 */
namespace Renrilio.LiftRight.Core.Constants
{
    public class LegacyAppConstants
    {
        public const string LiftRightPrefsFile = "LiftRightPrefsFile";
        public const string MetricBooleanFlag = "MetricBooleanFlag";
        public const string CrashlyticsUserId = "crashlyticsUserId";
        public const string OriginalAppVersion = "original_app_version";
        public const string OriginalOsVersion = "original_os_version";
        /// <summary>
        /// The stored key differs from the constant name, so renaming the constant is harmless but
        /// changing this value makes lookups miss existing entries.
        /// </summary>
        public const string EulaAccepted = "eula_version_2";
        public const string Units = "units";
        public const string SavePhotoInGallery = "savePhotoInGallery";
    }
}
