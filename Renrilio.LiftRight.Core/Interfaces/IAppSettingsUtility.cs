/*
 * Looks up one named setting string within a given resource path.
 */
namespace Renrilio.LiftRight.Core.Interfaces
{
    public interface IAppSettingsUtility
    {
        string GetAppSetting(string resourcePath, string appSetting);
    }
}
