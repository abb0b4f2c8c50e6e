/*
 * Code-behind for a content page whose layout comes from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Renrilio.LiftRight.Mobile.Views.MeasurementGuide
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AngleMgPage : ContentPage
    {
        public AngleMgPage()
        {
            // Builds the controls declared in XAML; named elements stay null until then.
            InitializeComponent();
        }
    }
}
