/*
 * Exercises the New Lift page and its results through Phone scripts: calculation in both unit
 * systems, the validation alert that stops a calculation, guide links, saving and updating lifts,
 * notes, photos, email, and starting over. Checks read the stored lift back through the
 * ILiftService the app registers with ServiceLocator.
 */
using System.IO;
using System.Linq;
using CommonServiceLocator;
using Renrilio.LiftRight.Business.Interfaces;
using Renrilio.LiftRight.Core.Resources;
using Xunit;

namespace Renrilio.LiftRight.Tests
{
    public class HomeTests
    {
        /// <summary>
        /// Starts with the EULA accepted, types the worked lift and calculates, leaving the results
        /// page open.
        /// </summary>
        private static Phone Calculated() => new Phone().Start().Do(Phone.WorkedLift + "|tap Calculate");

        /// <summary>
        /// Single throws unless exactly one lift is stored, so a second save of the same lift fails
        /// any test that calls this. The lift is reloaded by id on every call.
        /// </summary>
        private static Core.Models.Lift StoredLift() =>
            ServiceLocator.Current.GetInstance<ILiftService>().GetById(ServiceLocator.Current.GetInstance<ILiftService>().GetAll().Result.Single().Id).Result;

        [Fact]
        public void CalculateShowsMultipliersLimitsIndexesAndRisks()
        {
            // The origin index .71 and its very low risk label share one colour, and the
            // destination 2.35 and its high risk label share the other.
            Calculated().Shows("label \".50\"", "label \".85\"", "label \".91\"", "label \".71\"", "label \"Rec. Weight Limit(lb)\"", "label \"42.23\"", "label \"12.74\"",
                "label \".71\" #FF40913C", "label \"2.35\" #FFD43F3B", $"label \"{SystemMessages.VeryLowRiskMessageLabel}\" #FF40913C", $"label \"{SystemMessages.HighRiskMessageLabel}\" #FFD43F3B");

            // Entries 1 to 8 are horizontal, vertical and rotation origin and destination, then
            // lifts per minute and weight. These are the metric numbers from EquationTests, giving
            // 19.05 and 5.75 kg.
            new Phone().Start().Do("open Settings|tap Metric|open Home").Shows("Horizontal(cm)", "Object Weight(kg)")
                .Do("type 1 25|type 2 50|type 3 75|type 4 125|type 5 0|type 6 90|type 7 2|type 8 13.6|tap < 1 hr|tap Fair|tap Calculate")
                .Shows("label \"Rec. Weight Limit(kg)\"", "label \"19.05\"", "label \"5.75\"");
        }

        /// <summary>
        /// Each row changes one entry of the worked lift. A blank horizontal is missing,
        /// non-numeric text is reported as such, rotation 140 is past the limit, and a weight of 0
        /// is reported as missing. The message is looked up by its resource name.
        /// </summary>
        [Theory]
        [InlineData("type 1 ", nameof(SystemMessages.HorizontalOriginMissing))]
        [InlineData("type 8 heavy", nameof(SystemMessages.ObjectWeightNonNumeric))]
        [InlineData("type 5 140", nameof(SystemMessages.RotationLimitWarning))]
        [InlineData("type 8 0", nameof(SystemMessages.ObjectWeightMissing))]
        public void CalculateShowsTheFirstProblemInstead(string change, string message)
        {
            // The page stays on New Lift and shows the alert instead of results.
            new Phone().Start().Do(Phone.WorkedLift + "|" + change + "|tap Calculate")
                .Shows("== New Lift ==", "alert Alert: " + SystemMessages.ResourceManager.GetString(message));
        }

        [Fact]
        public void InputLabelsOpenTheirMeasurementGuides()
        {
            var phone = new Phone().Start();
            // Every input label opens its guide, and back returns to the New Lift page.
            foreach (var (label, title) in new[] { ("Horizontal(in)", "Horizontal Location"), ("Vertical(in)", "Vertical Location"), ("Rotation(deg)", "Angle of Rotation"),
                ("Lifts/Minute", "Lifts/Minute"), ("Duration", "Duration"), ("Coupling", "Coupling"), ("Object Weight(lb)", "Object Weight") })
                phone.Do("tap " + label).Shows($"label \"{title}\"").Do("back").Shows("== New Lift ==");
        }

        [Fact]
        public void ResultLabelsOpenRequirementGuidesAndRiskInformationExplainsTheOriginBand()
        {
            var phone = Calculated();
            // The result labels open requirement guides. Risk Information then explains the
            // origin's very low risk band for index .71.
            foreach (var (label, title) in new[] { ("Horizontal", "Horizontal Origin and Destination"), ("Rotation", "Angle of Rotation"), ("Distance", "Distance Recommendations"), ("Frequency", "Frequency and Duration") })
                phone.Do("tap " + label).Shows($"label \"{title}\"").Do("back");
            phone.Do("tap Risk Information").Shows("alert Risk Level Information: " + SystemMessages.VeryLowRiskWarning);
        }

        [Fact]
        public void SaveStoresTheLiftAndSavingAgainUpdatesIt()
        {
            // Cancelling the name prompt leaves the name blank in the alert, hence the double
            // space, and stores nothing.
            var phone = Calculated().Do("tap Save|tap Cancel").Shows("alert Alert: Lift  was not saved.").Do("answer ok");
            Assert.Empty(ServiceLocator.Current.GetInstance<ILiftService>().GetAll().Result);

            // A named save retitles the page with the name and stores the duration and coupling by
            // their type names.
            phone.Do("tap Save|type 1 Boxes|tap Ok").Shows("== Boxes ==", "alert Alert: Lift Boxes is saved.").Do("answer ok");
            Assert.Equal(("Boxes", "Short", "Fair", 30d), (StoredLift().Name, StoredLift().Duration.DurationType, StoredLift().Coupling.CouplingType, StoredLift().ObjectWeight));

            // Saving an already named lift asks no name and updates the one stored lift, so
            // StoredLift still finds a single match.
            phone.Do("back|type 8 25|tap 2-8 hr|tap Calculate|tap Save|answer ok");
            Assert.Equal(("Boxes", "Long", 25d), (StoredLift().Name, StoredLift().Duration.DurationType, StoredLift().ObjectWeight));
        }

        [Fact]
        public void NotesShowOnTheResultsAndAreStoredWithTheLift()
        {
            // The notes editor's text shows on the results page.
            var phone = Calculated().Do("tap Notes|type NotesEditor heavy boxes|tap Save").Shows("label \"heavy boxes\"");
            phone.Do("tap Save|type 1 Boxes|tap Ok|answer ok");
            Assert.Equal("heavy boxes", StoredLift().Notes.Note);

            // Reopening the saved lift and calculating brings its notes back.
            phone.Do("open Manage Lifts|tap Boxes|tap Calculate").Shows("label \"heavy boxes\"");
            phone.Do("tap Notes|type NotesEditor light boxes|tap Save").Shows("label \"light boxes\"");
            // Editing notes on a saved lift stores them without another lift save.
            Assert.Equal("light boxes", StoredLift().Notes.Note);
        }

        [Fact]
        public void PhotoFromTheCameraIsShownAndStoredWithTheLift()
        {
            // The temp file's text stands in as image bytes that can be compared after storage.
            var image = Path.GetTempFileName();
            File.WriteAllText(image, "camera image");
            // Photos are switched on first, and Photo offers camera, gallery or cancel.
            var phone = new Phone().Start().Do("open Settings|tap PhotoSaveSwitch|open Home|" + Phone.WorkedLift + "|tap Calculate|tap Photo").Shows("action sheet Image Source: [Camera] [Gallery] [Cancel]");

            // The "camera" line sets the file the camera returns before the action sheet is
            // answered.
            phone.Do("camera " + image + "|answer Camera").Shows("image (photo)").Do("tap Save|type 1 Boxes|tap Ok|answer ok");
            Assert.Equal("camera image", System.Text.Encoding.UTF8.GetString(StoredLift().Photo.Bytes));
            // With photo saving on, a copy with the same file name lands in the device's DCIM
            // folder.
            Assert.True(File.Exists(Path.Combine(phone.Folder, "DCIM", Path.GetFileName(image))));

            var saved = (Xamarin.Forms.StreamImageSource)((Mobile.ViewModels.LiftResultsViewModel)phone.Do("open Manage Lifts|tap Boxes|tap Calculate").Runner.CurrentPage.BindingContext).LiftPhoto;
            // Reading the reopened photo source twice proves that each Stream call starts again at
            // the first byte.
            foreach (var read in new[] { 1, 2 })
                Assert.Equal("camera image", new StreamReader(saved.Stream(default).Result).ReadToEnd());
        }

        [Fact]
        public void EmailSendsTheReportAndPhotoToTheMailComposer()
        {
            var image = Path.GetTempFileName();
            // The gallery file is the empty temp file. Email writes its message, report and photo
            // under outbox/001 in the device folder.
            var phone = Calculated().Do($"tap Notes|type NotesEditor heavy boxes|tap Save|tap Photo|gallery {image}|answer Gallery|tap Save|type 1 Boxes|tap Ok|answer ok|tap Email");

            Assert.Contains("Subject: Niosh Lift - Boxes", phone.File("outbox/001/message.txt"));
            var report = phone.File("outbox/001/LiftEmail.html");
            // The report holds the lift name, English unit headings, input and limit table cells,
            // duration, coupling, each index beside its risk label, and the notes.
            foreach (var text in new[] { "Lift: Boxes", "Horizontal (in)", "<td>10</td><td>20</td>", "Short", "Fair", "<td>42.23</td><td>12.74</td>", "Very Low Risk .71", "2.35 High Risk", "heavy boxes" })
                Assert.Contains(text, report);
            Assert.True(File.Exists(Path.Combine(phone.Folder, "outbox/001/EmailPhoto.png")));
        }

        [Fact]
        public void NewLiftAsksToSaveChangedInputsThenClearsHome()
        {
            // Changed inputs make Add a new lift ask to save first.
            var phone = new Phone().Start().Do(Phone.WorkedLift + "|tap Add a new lift").Shows("alert Save Lift: Lift inputs have changed. Do you want to save? [Yes] [No]");
            // Yes then a name saves the lift as Crates and clears Home: empty entries and no
            // duration selected.
            phone.Do("answer Yes|type 1 Crates|tap Ok").Shows("== New Lift ==", "entry 1 HorizontalOriginEntryText: \"\"", "button [< 1 hr] #FFFFFFFF");
            Assert.Equal("Crates", StoredLift().Name);

            // No clears the page without saving, so one lift stays stored.
            phone.Do(Phone.WorkedLift + "|tap Calculate|tap Add a new lift|answer No").Shows("== New Lift ==", "entry 8 ObjectWeightEntryText: \"\"");
            Assert.Single(ServiceLocator.Current.GetInstance<ILiftService>().GetAll().Result);

            // Cancelling the name prompt from inputs keeps the typed values. From results, a
            // not-saved alert follows, and the results stay.
            phone.Do(Phone.WorkedLift + "|tap Add a new lift|answer Yes|tap Cancel").Shows("entry 1 HorizontalOriginEntryText: \"10\"")
                .Do("tap Calculate|tap Add a new lift|answer Yes|tap Cancel|answer ok").Shows("label \"42.23\"");
        }
    }
}
