/*
 * Shows a page whose web view loads one fixed link, first showing an alert when the device reports
 * no internet access.
 */
using Renrilio.LiftRight.Mobile.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using Xamarin.Forms.Internals;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace Renrilio.LiftRight.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AboutRenrilioPage : ContentPage
    {
        string _url = "https://www.insurer.example/mobileAppLinks.html?link=s8";
        public AboutRenrilioPage()
        {
            // Connectivity is read once, before the XAML loads; any state other than Internet,
            // such as local-only or constrained access, triggers the alert.
            var networkAccess = Connectivity.NetworkAccess;

            InitializeComponent();
            
            if (networkAccess != NetworkAccess.Internet)
            {
                DisplayAlert("Internet Check", string.Format("Internet is not available. NetworkAccess = {0}", networkAccess), "OK");
            }

            // The source is set whatever the connectivity result was.
            WebView.Source = new UrlWebViewSource() { Url = _url };
        }
    }
}
