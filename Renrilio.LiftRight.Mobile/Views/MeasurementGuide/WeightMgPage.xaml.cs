/*
 * Code-behind for a measurement guide page that only loads its XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Renrilio.LiftRight.Mobile.Views.MeasurementGuide
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WeightMgPage : ContentPage
    {
        public WeightMgPage()
        {
            InitializeComponent();
        }
    }
}
