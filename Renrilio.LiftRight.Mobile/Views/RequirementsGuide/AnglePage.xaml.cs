/*
 * Code-behind for a compiled XAML page with no logic beyond loading its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Renrilio.LiftRight.Mobile.Views.RequirementsGuide
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AnglePage : ContentPage
    {
        public AnglePage()
        {
            InitializeComponent();
        }
    }
}
