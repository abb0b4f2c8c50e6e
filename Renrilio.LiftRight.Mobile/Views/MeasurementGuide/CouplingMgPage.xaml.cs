/*
 * Code-behind for a Xamarin.Forms page whose XAML layout is compiled ahead of time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Renrilio.LiftRight.Mobile.Views.MeasurementGuide
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CouplingMgPage : ContentPage
    {
        public CouplingMgPage()
        {
            // Builds the XAML-declared controls; named elements are null before this runs.
            InitializeComponent();
        }

    }
}
