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
        public INavigation Navigation;

        public MeasurementGuidePageViewModel()
        {
            Title = "Measurement Guides";
        }
        /// <summary>
        /// Must be called before ShowPageSelected; until then Navigation is null and selecting a
        /// guide throws.
        /// </summary>
        public void SetupMeasurementGuidePageViewModel(INavigation navigation)
        {
            Navigation = navigation;
        }
        //methodto call by clicking on the listitem
        public  void ShowPageSelected(string itemSelected)
        {
            switch (itemSelected)
            {
                case "Angle of Rotation":
                    AngleMgPage pgAMg = new();
                    // PushAsync is not awaited, so this method returns before the page is shown
                    // and navigation errors are not caught here.
                    Navigation.PushAsync(pgAMg);
                    
                    break;
                case "Coupling":
                    CouplingMgPage pgCMg = new();
                    Navigation.PushAsync(pgCMg);
                    
                    break;
                case "Duration":
                    DurationMgPage pgDMg = new();
                    Navigation.PushAsync(pgDMg);
                    break;
                case "Horizontal Location":
                    HorizontalMgPage pgHLMg = new();
                    Navigation.PushAsync(pgHLMg);
                    break;
                case "Lifts Per Minute":
                    LiftsMinMgPage pgLPMMg = new();
                    Navigation.PushAsync(pgLPMMg);
                    break;
                case "Vertical Location":
                    VerticalMgPage pgVLMg = new();
                    Navigation.PushAsync(pgVLMg);
                    break;
                case "Object Weight":
                    WeightMgPage pgOWMg = new();
                    Navigation.PushAsync(pgOWMg);
                    break;
            }
                
        }
    }
}
