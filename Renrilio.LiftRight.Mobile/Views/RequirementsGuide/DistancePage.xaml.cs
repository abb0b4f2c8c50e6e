/*
 * Backs a Xamarin.Forms page whose entire content comes from its build-time compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Renrilio.LiftRight.Mobile.Views.RequirementsGuide
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DistancePage : ContentPage
    {
        public DistancePage()
        {
            // Builds the XAML-declared controls; they don't exist before this call.
            InitializeComponent();
        }
    }
}
