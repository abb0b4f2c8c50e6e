/*
 * Reads one named value from an XML file embedded in the app's assembly, loading and parsing the
 * whole resource on every call.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml.Linq;
using Renrilio.LiftRight.Core.Interfaces;

namespace Renrilio.LiftRight.Mobile.Utility
{
    public class AppSettingsUtility : IAppSettingsUtility
    {

        public string GetAppSetting(string resourcePath, string appSetting)
        {
            using Stream stream = GetManifestStream(resourcePath);
            if (stream == null)
            {
                // The message names AppSettings.xml whatever resourcePath was passed.
                throw new FileNotFoundException("AppSettings.xml not found");
            }

            XDocument xml = XDocument.Load(stream);
            // The root must be named config: with <config><Mode>x</Mode></config>, the setting
            // "Mode" gives "x", and any other root or a missing element gives null.
            return xml.Element("config")?.Element(appSetting)?.Value;
        }

        private static Stream GetManifestStream(string resourcePath)
        {
            var assembly = typeof(App).GetTypeInfo().Assembly;
            return assembly.GetManifestResourceStream(resourcePath);
        }


    }
}
