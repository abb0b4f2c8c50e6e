/*
 * Drives the flyout pages through Phone scripts: saving, listing, reopening and deleting lifts,
 * the guide list, settings that outlive a restart, and the information pages. Tests read the app's
 * stored state in-process through ServiceLocator and SavedPreferences. Output sent through
 * DeviceStandIn.Out is captured to check which addresses the launcher receives.
 */
using System.Linq;
using Android;
using CommonServiceLocator;
using Renrilio.LiftRight.Business.Interfaces;
using Renrilio.LiftRight.Core.Constants;
using Renrilio.LiftRight.Mobile.Services;
using Xunit;

namespace Renrilio.LiftRight.Tests
{
    public class FlyoutTests
    {
        [Fact]
        public void ManageLiftsListsOpensAndDeletesSavedLifts()
        {
            // A fresh device has no lifts, so the list shows its empty label.
            var phone = new Phone().Start().Do("open Manage Lifts").Shows("label \"No Lifts found.\"");
            // The list item joins the lift name and the save day's short date.
            phone.Do("open Home|" + Phone.WorkedLift + "|tap Calculate|tap Save|type 1 Boxes|tap Ok|answer ok|open Manage Lifts")
                .Shows("item 1: Boxes | " + System.DateTime.Now.ToShortDateString());
            Assert.DoesNotContain("No Lifts found.", phone.Screen);

            // After switching to metric, the saved English lift reopens converted: 10 in becomes
            // 25.4 cm and 30 lb becomes 13.61 kg. The stored fair coupling shows in the selected
            // colour.
            phone.Do("open Settings|tap Metric|open Manage Lifts|tap Boxes")
                .Shows("== Boxes ==", "entry 1 HorizontalOriginEntryText: \"25.4\"", "entry 8 ObjectWeightEntryText: \"13.61\"", "button [Fair] #FF0081C6");
            // Opening a saved lift records it as the current lift.
            Assert.NotEqual("", new SavedPreferences().GetCurrentLiftIdValue());

            // Holding the item exposes its Delete action. After the alert, both the list and the
            // service are empty.
            phone.Do("open Manage Lifts|hold Boxes Delete").Shows("alert Alert: Lift has been deleted [OK]").Do("answer OK");
            Assert.DoesNotContain("item 1", phone.Screen);
            Assert.Empty(ServiceLocator.Current.GetInstance<ILiftService>().GetAll().Result);
        }

        [Fact]
        public void DeleteThatTheServiceRefusesSaysSo()
        {
            var phone = new Phone().Start().Do(Phone.WorkedLift + "|tap Calculate|tap Save|type 1 Boxes|tap Ok|answer ok|open Manage Lifts");
            // Removes the lift behind the open page, so the list still shows an item the service
            // no longer holds.
            ServiceLocator.Current.GetInstance<ILiftService>().Remove(ServiceLocator.Current.GetInstance<ILiftService>().GetAll().Result.Single().Id).Wait();

            // The failed delete reports so and leaves the stale item listed.
            phone.Do("hold Boxes Delete").Shows("alert Alert: Lift has not been deleted. [OK]", "item 1: Boxes");
        }

        [Fact]
        public void MeasurementGuidesListTheSevenGuidesAndOpenEach()
        {
            var phone = new Phone().Start().Do("open Measurement Guides");
            // Items are numbered from 1 by their position in GuideConstants.Guides. A guide's page
            // title shortens "Lifts Per Minute" to "Lifts/Minute", and back returns to the list
            // each time.
            foreach (var guide in GuideConstants.Guides)
                phone.Shows("item " + (GuideConstants.Guides.IndexOf(guide) + 1) + ": " + guide).Do("tap " + guide).Shows("label \"" + guide.Replace("Lifts Per Minute", "Lifts/Minute") + "\"").Do("back");
        }

        [Fact]
        public void SettingsSwitchUnitsAndPhotosAndKeepThem()
        {
            // English units and photos off are the defaults, and the selected unit button carries
            // the highlight colour.
            var phone = new Phone().Start().Do("open Settings").Shows("button [English] #FF0081C6", "button [Metric] #FFFFFFFF", "switch PhotoSaveSwitch: off");
            phone.Do("tap Metric|tap PhotoSaveSwitch").Shows("button [English] #FFFFFFFF", "button [Metric] #FF0081C6", "switch PhotoSaveSwitch: on");

            // A second Phone on the same folder acts as a restart. It skips the EULA and still
            // shows metric units and photos on.
            new Phone(folder: phone.Folder).Start(acceptEula: false).Shows("Vertical(cm)").Do("open Settings").Shows("button [Metric] #FF0081C6", "switch PhotoSaveSwitch: on");
            // The first runner remains usable after the restart.
            phone.Do("tap English|open Home").Shows("Vertical(in)");
        }

        [Fact]
        public void InformationPagesShowTheirTextAndOpenTheirAddresses()
        {
            var launched = new System.IO.StringWriter();
            // Launcher output is captured here and restored in finally, so later tests write to
            // the console again.
            DeviceStandIn.Out = launched;
            try
            {
                var phone = new Phone();
                // Set after construction, because the Phone constructor resets Online to null.
                DeviceStandIn.Online = true;
                phone.Start().Do("open Equation").Shows("== Equation ==", "NIOSH lifting equation");
                phone.Do("open Disclaimer|tap http://www.cdc.gov/niosh/").Shows("== Disclaimer ==");
                phone.Do("open What's New").Shows("== What's New ==", "Version 3.0.1");
                phone.Do("tap RENRILIOLogo.png");
                Assert.Contains("Launcher opens http://www.cdc.gov/niosh/", launched.ToString());
                Assert.Contains("Launcher opens http://www.insurer.example", launched.ToString());

                phone.Do("open About RENRILIO").Shows("== About RENRILIO ==", "web https://www.insurer.example/mobileAppLinks.html?link=s8");
                // The About page loads its web view without an internet alert while online.
                Assert.DoesNotContain("Internet Check", phone.Screen);
                var offline = new Phone(folder: phone.Folder);
                // Set after constructing the second Phone for the same reason. Offline, the About
                // page shows the internet alert instead of loading.
                DeviceStandIn.Online = false;
                offline.Start(acceptEula: false).Do("open About RENRILIO").Shows("alert Internet Check: Internet is not available. NetworkAccess = None [OK]");
            }
            finally
            {
                DeviceStandIn.Out = System.Console.Out;
            }
        }
    }
}
