/*
 * Code-behind for a Xamarin.Forms page whose layout comes entirely from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Renrilio.LiftRight.Mobile.Views.MeasurementGuide
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HorizontalMgPage : ContentPage
    {
        public HorizontalMgPage()
        {
            // Builds the XAML-declared controls; named elements are null until this runs.
            InitializeComponent();
        }
    }
}
