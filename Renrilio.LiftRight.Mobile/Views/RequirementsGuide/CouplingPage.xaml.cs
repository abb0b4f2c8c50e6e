/*
 * Code-behind for a XAML page whose constructor only loads its compiled layout.
 */
using Microsoft.AppCenter.Analytics;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Renrilio.LiftRight.Mobile.Views.RequirementsGuide {
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class CouplingPage : ContentPage {
        public CouplingPage() {
            // Builds the XAML-declared controls; named elements are null before this call.
            InitializeComponent();
        }
    }
}
