/*
 * Code-behind that gives a Xamarin.Forms page its content from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Renrilio.LiftRight.Mobile.Views.RequirementsGuide
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HorizontalPage : ContentPage
    {
        public HorizontalPage()
        {
            // Named XAML elements stay null until this call runs.
            InitializeComponent();
        }
    }
}
