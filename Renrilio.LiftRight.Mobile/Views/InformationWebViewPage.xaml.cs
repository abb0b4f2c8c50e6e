/*
 * Code-behind for a Xamarin.Forms page whose XAML layout is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Renrilio.LiftRight.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InformationWebViewPage : ContentPage
    {
        public InformationWebViewPage()
        {
            // Builds the controls declared in XAML; they cannot be used before this call.
            InitializeComponent();
        }
    }
}
