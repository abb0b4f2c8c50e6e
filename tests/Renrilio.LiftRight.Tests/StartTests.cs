/*
 * Checks app start-up: the first screen, the EULA gate, and the one-time move of an older
 * install's preferences, lifts and photos. WithLegacyApp writes old-format files and an SQLite
 * table into a fresh device folder before the app starts. Restarts on the same folder through new
 * Phone objects show what persisted and what is not imported twice.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using CommonServiceLocator;
using Renrilio.LiftRight.Business.Interfaces;
using Renrilio.LiftRight.Mobile.Services;
using Xunit;

namespace Renrilio.LiftRight.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartOpensHomeWithTheFlyoutAndClearsTheCurrentLift()
        {
            var phone = new Phone().Start();

            // The flyout lists its pages in this order, and start clears the current lift
            // preference.
            phone.Shows("== New Lift ==", "flyout: Home | Manage Lifts | Measurement Guides | Equation | Disclaimer | About RENRILIO | Settings | What's New");
            Assert.Equal("", new SavedPreferences().GetCurrentLiftIdValue());
            // Starting creates the database under the device's files folder.
            Assert.True(File.Exists(Path.Combine(phone.Folder, "files", "LiftRight.db3")));
        }

        [Fact]
        public void EulaShowsUntilAcceptedAndLaterStartsSkipIt()
        {
            var phone = new Phone().Start(acceptEula: false);
            phone.Shows("web Disclaimer and EULA", "button [Accept]", "button [Cancel]");
            // Back and flyout navigation both return to the EULA until it is accepted.
            phone.Do("back|open Manage Lifts|back").Shows("web Disclaimer and EULA");

            // Accepting lands on Manage Lifts, the page opened while the EULA showed, and stores
            // the acceptance in the preferences XML.
            phone.Do("tap Accept").Shows("== Manage Lifts ==");
            Assert.Contains("<boolean name=\"EulaAcceptedPref\" value=\"true\" />", phone.File("shared_prefs/com.solleno.liftright.xamarinessentials.xml"));

            // Later starts skip the EULA.
            new Phone(folder: phone.Folder).Start(acceptEula: false).Shows("== New Lift ==");
        }

        [Fact]
        public void EulaCancelEndsTheAppWithoutAccepting()
        {
            var phone = new Phone();
            // Cancel ends the app process, so the runner is started as its own process with only
            // the folder taken from Phone. Its working directory is the runner assembly's folder
            // so that the DLL path resolves.
            var runner = Process.Start(new ProcessStartInfo("dotnet", $"DeviceRunner.dll --device {phone.Folder}")
            {
                RedirectStandardInput = true, RedirectStandardOutput = true, WorkingDirectory = Path.GetDirectoryName(typeof(Android.DeviceRunner).Assembly.Location)
            });
            runner.StandardInput.WriteLine("tap Cancel");
            // Waits up to 60 seconds, and a nonzero exit code shows the app ended by cancel.
            // Acceptance is stored as false.
            Assert.True(runner.WaitForExit(60000));
            Assert.NotEqual(0, runner.ExitCode);
            Assert.Contains("<boolean name=\"EulaAcceptedPref\" value=\"false\" />", phone.File("shared_prefs/com.solleno.liftright.xamarinessentials.xml"));
        }

        private static Phone WithLegacyApp()
        {
            var phone = new Phone();
            // Only the Pictures folder is created here. The other directories these writes use
            // must already exist for the paths to work.
            Directory.CreateDirectory(Path.Combine(phone.Folder, "files", "Pictures"));
            File.WriteAllText(Path.Combine(phone.Folder, "files", "Pictures", "old.jpg"), "old photo");
            // The old preferences file carries the metric flag, a user id and original app and OS
            // versions. The new preferences file holds only an old EULA key.
            File.WriteAllText(Path.Combine(phone.Folder, "shared_prefs", "LiftRightPrefsFile.xml"),
                "<map><boolean name=\"MetricBooleanFlag\" value=\"true\" /><string name=\"crashlyticsUserId\">user-7</string>" +
                "<string name=\"original_app_version\">2.1</string><string name=\"original_os_version\">9</string></map>");
            File.WriteAllText(Path.Combine(phone.Folder, "shared_prefs", "com.solleno.liftright.xamarinessentials.xml"),
                "<map><boolean name=\"eula_version_2\" value=\"true\" /></map>");
            using (var legacy = new SQLite.SQLiteConnection(Path.Combine(phone.Folder, "databases", "liftList")))
            {
                legacy.CreateTable<Core.Models.LegacyLift>();
                // A full lift with a note and a content URI whose file name matches the picture
                // written above.
                legacy.Insert(new Core.Models.LegacyLift { LiftId = "Old boxes", Duration = "shortD", Coupling = "fair", Date = "86400000", HorizontalOriginEnglish = 10, HorizontalDestinationEnglish = 20,
                    VerticalOriginEnglish = 30, VerticalDestinationEnglish = 50, RotationDestination = 90, LiftsPerMinute = 2, ObjectWeightEnglish = 30, Note = "old note",
                    PhotoURL = "content://com.solleno.liftrightprovider/images/old.jpg" });
                // A partial lift with long duration and poor coupling and no note or photo.
                legacy.Insert(new Core.Models.LegacyLift { LiftId = "Old crates", Duration = "longD", Coupling = "poor", Date = "1600000000000", HorizontalOriginEnglish = 12,
                    HorizontalDestinationEnglish = 15, VerticalOriginEnglish = 20, VerticalDestinationEnglish = 40, LiftsPerMinute = 1, ObjectWeightEnglish = 20 });
                // A lift with almost no fields and an empty date, which must still be imported.
                legacy.Insert(new Core.Models.LegacyLift { LiftId = "Old bins", Date = "" });
            }
            return phone;
        }

        [Fact]
        public void LegacyPreferencesLandOnce()
        {
            var phone = WithLegacyApp().Start(acceptEula: false);

            phone.Shows("== New Lift ==", "Horizontal(cm)");
            var preferences = new SavedPreferences();
            // All five values come from the old files, including EULA acceptance from the older
            // key.
            Assert.Equal((true, "user-7", "2.1", "9", true), (preferences.GetMetricUnitPreferenceValue(), preferences.GetCrashlyticsUserIdPreferenceValue(),
                preferences.GetOriginalAppVersionPreferenceValue(), preferences.GetOriginalOsVersionPreferenceValue(), preferences.GetEulaAcceptedPreferenceValue()));

            preferences.SetMetricUnitPreferenceValue(false);
            // After a restart, the old metric flag is not applied again over the newer false
            // value.
            new Phone(folder: phone.Folder).Start(acceptEula: false);
            Assert.False(new SavedPreferences().GetMetricUnitPreferenceValue());
        }

        [Fact]
        public void LegacyLiftsAreConvertedOnce()
        {
            var phone = WithLegacyApp().Start(acceptEula: false);

            // The Date field counts milliseconds, so 86400000 is one day past the epoch and shows
            // as that short date. Lifts keep their old order.
            phone.Do("open Manage Lifts").Shows("item 1: Old boxes | " + new System.DateTime(1970, 1, 2).ToShortDateString(), "item 2: Old crates", "item 3: Old bins");
            var lifts = ServiceLocator.Current.GetInstance<ILiftService>().GetAll().Result.ToList();
            var stored = ServiceLocator.Current.GetInstance<ILiftService>().GetById(lifts[0].Id).Result;
            // shortD and fair map to Short and Fair, units stay English, and the photo bytes come
            // from the matching Pictures file.
            Assert.Equal(("Short", "Fair", 30d, false, "old note", "old photo"), (stored.Duration.DurationType, stored.Coupling.CouplingType, stored.ObjectWeight,
                stored.IsMetric, stored.Notes.Note, System.Text.Encoding.UTF8.GetString(stored.Photo.Bytes)));

            new Phone(folder: phone.Folder).Start(acceptEula: false).Do("open Manage Lifts").Shows("item 3: Old bins");
            // Two more restarts still list only three lifts, so the conversion runs only once.
            Assert.DoesNotContain("item 4", new Phone(folder: phone.Folder).Start(acceptEula: false).Do("open Manage Lifts").Screen);
        }
    }
}
