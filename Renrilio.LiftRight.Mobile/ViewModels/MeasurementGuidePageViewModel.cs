/*
 * Turns the title of a tapped measurement guide list item into its guide page and pushes that page
 * onto the navigation stack. SetupMeasurementGuidePageViewModel must supply Navigation before
 * ShowPageSelected is called.
 */
using System;
using Xamarin.Forms;
using System.Resources;
using Renrilio.LiftRight.Business.Interfaces;
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using Renrilio.LiftRight.Mobile.Views.MeasurementGuide;

namespace Renrilio.LiftRight.Mobile.ViewModels
{
    public class MeasurementGuidePageViewModel : BaseViewModel
    {
        /// <summary>
        /// This is a public field rather than a constructor argument, and it is set after
        /// construction by the setup method below.
        /// </summary>
        public INavigation Navigation;

        public MeasurementGuidePageViewModel()
        {
            Title = "Measurement Guides";
        }
        public void SetupMeasurementGuidePageViewModel(INavigation navigation)
        {
            Navigation = navigation;
        }
        // Method to call by clicking on the list item
        public  void ShowPageSelected(string itemSelected)
        {
            // The match is an exact, case-sensitive comparison against the displayed titles. For
            // example, "Duration" pushes DurationMgPage, while any unlisted string matches no case
            // and nothing happens.
            switch (itemSelected)
            {
                case "Angle of Rotation":
                    // Every selection creates a fresh page instance instead of reusing one.
                    Navigation.PushAsync(new AngleMgPage());
                    
                    break;
                case "Coupling":
                    Navigation.PushAsync(new CouplingMgPage());
                    
                    break;
                case "Duration":
                    Navigation.PushAsync(new DurationMgPage());
                    break;
                case "Horizontal Location":
                    Navigation.PushAsync(new HorizontalMgPage());
                    break;
                case "Lifts Per Minute":
                    Navigation.PushAsync(new LiftsMinMgPage());
                    break;
                case "Vertical Location":
                    Navigation.PushAsync(new VerticalMgPage());
                    break;
                case "Object Weight":
                    Navigation.PushAsync(new WeightMgPage());
                    break;
            }
                
        }
    }
}
