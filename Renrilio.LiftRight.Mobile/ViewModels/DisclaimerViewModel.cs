using System;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Renrilio.LiftRight.Mobile.ViewModels
{
    /// <summary>
    /// Holds the page title and opens the NIOSH address the page shows through the device's
    /// launcher.
    /// </summary>
    public class DisclaimerViewModel : BaseViewModel
    {
        public ICommand OpenWebCommand { get; }

        public DisclaimerViewModel()
        {
            Title = "Disclaimer";
            OpenWebCommand = new Command(async () => await Launcher.OpenAsync(new Uri("http://www.cdc.gov/niosh/")));
        }
    }
}
