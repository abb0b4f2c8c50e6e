/*
 * Code-behind for a Xamarin.Forms page with build-time compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Renrilio.LiftRight.Mobile.Views {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EquationPage : ContentPage {
        
        public EquationPage() {
            // Builds the XAML-declared controls.
            this.InitializeComponent();
        }
    }
}
