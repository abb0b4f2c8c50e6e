/*
 * Runs the app on a device folder for one test and gives a fluent script interface over it. The
 * constructor picks or reuses the folder and sets the static DeviceStandIn switches, so the most
 * recently built Phone decides them. Start must come before Do or Screen, because it creates the
 * DeviceRunner they use.
 */
using System;
using System.IO;
using Android;
using Xunit;

namespace Renrilio.LiftRight.Tests
{
    /// <summary>
    /// A fresh device folder with the app started on it through MainActivity, driven by the
    /// device runner's input lines.
    /// </summary>
    public class Phone
    {
        /// <summary>
        /// Entries 1 to 8 followed by the short-duration and fair-coupling buttons. These are the
        /// numbers of EquationTests.Lift(10, 20, 30, 50, 30).
        /// </summary>
        public const string WorkedLift = "type 1 10|type 2 20|type 3 30|type 4 50|type 5 0|type 6 90|type 7 2|type 8 30|tap < 1 hr|tap Fair";

        public DeviceRunner Runner { get; private set; }

        public string Folder { get; }

        public Phone(bool tablet = false, string folder = null)
        {
            // A GUID makes each new device folder unique. Passing an existing folder restarts the
            // app on its saved state.
            Folder = folder ?? Path.Combine(Path.GetTempPath(), "liftright-" + Guid.NewGuid());
            DeviceStandIn.Root = Folder;
            DeviceStandIn.Tablet = tablet;
            // Every Phone resets Online to null, so tests that need a network state set it after
            // construction.
            DeviceStandIn.Online = null;
        }

        public Phone Start(bool acceptEula = true)
        {
            Runner = new DeviceRunner();
            Runner.Start();
            // Tapping Accept only fits a first start. Restarts on an accepted folder pass false.
            return acceptEula ? Do("tap Accept") : this;
        }

        /// <summary>Carries out input lines separated by |.</summary>
        public Phone Do(string lines)
        {
            // Splitting on '|' means no single input line can contain that character.
            foreach (var line in lines.Split('|'))
                Runner.Do(line);
            return this;
        }

        /// <summary>
        /// Each read asks the runner for the current screen text.
        /// </summary>
        public string Screen => Runner.Screen();

        public Phone Shows(params string[] texts)
        {
            // One snapshot is checked for every text as a substring, in any order.
            var screen = Screen;
            foreach (var text in texts)
                Assert.Contains(text, screen);
            return this;
        }

        /// <summary>
        /// Paths are relative to the device folder, such as outbox or shared_prefs files.
        /// </summary>
        public string File(string path) => System.IO.File.ReadAllText(Path.Combine(Folder, path));
    }
}
