/*
 * Runs the app in tablet layout through the Phone helper, whose Do takes steps separated by "|".
 * It enters the worked lift, recalculates with a new weight, saves it with notes and a name,
 * starts a new lift and opens the risk information. It then reads the stored lift through the
 * service locator and checks the Manage Lifts list.
 */
using System.Linq;
using CommonServiceLocator;
using Renrilio.LiftRight.Business.Interfaces;
using Xunit;

namespace Renrilio.LiftRight.Tests
{
    public class TabletTests
    {
        [Fact]
        public void TabletShowsInputsAndResultsOnOneScreen()
        {
            var tablet = new Phone(tablet: true).Start().Do(Phone.WorkedLift + "|tap Calculate");
            // Inputs, results and the notes entry all appear on the same screen.
            tablet.Shows("entry 8 Enter object weight in pounds.: \"30\"", "label \"42.23\"", "label \"2.35\" #FFD43F3B", "entry 9 NotesEntry: \"\"");

            tablet.Do("type 8 40|tap Calculate").Shows("label \".95\" #FF40913C", "label \"3.14\" #FF962824");
            tablet.Do("tap Notes|type NotesEntry on the top shelf|tap Save|type 1 Shelf|tap Ok|answer ok").Shows("== Shelf ==")
                .Do("tap Add a new lift").Shows("entry 1 Enter the origin horizontal height measurement.: \"\"");
            // Adding a new lift clears the earlier result from the screen.
            Assert.DoesNotContain("label \"42.23\"", tablet.Screen);
            tablet.Do("tap Risk Information").Shows("alert Risk Level Information: " + Core.Resources.SystemMessages.VeryLowRiskWarning).Do("answer Ok");
            // The service is resolved from the locator the app itself used, and .Result blocks
            // until the query finishes.
            var stored = ServiceLocator.Current.GetInstance<ILiftService>().GetAll().Result.Single();
            Assert.Equal(("Shelf", 40d, "on the top shelf"), (stored.Name, stored.ObjectWeight, ServiceLocator.Current.GetInstance<ILiftService>().GetById(stored.Id).Result.Notes.Note));
            tablet.Do("open Manage Lifts").Shows("item 1: Shelf");
        }
    }
}
