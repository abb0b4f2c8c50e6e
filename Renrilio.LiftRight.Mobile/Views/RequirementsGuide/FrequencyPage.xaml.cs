/*
 * Code-behind for a XAML-defined content page; it only loads its layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Renrilio.LiftRight.Mobile.Views.RequirementsGuide
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FrequencyPage : ContentPage
    {
        public FrequencyPage()
        {
            // Must run first so XAML-named elements exist.
            InitializeComponent();


        }
    }
}
