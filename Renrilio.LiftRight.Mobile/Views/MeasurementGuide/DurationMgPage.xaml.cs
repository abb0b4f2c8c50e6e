/*
 * Code-behind for a Xamarin.Forms page whose layout comes from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Renrilio.LiftRight.Mobile.Views.MeasurementGuide
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DurationMgPage : ContentPage
    {
        public DurationMgPage()
        {
            // Builds the XAML-declared controls; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
