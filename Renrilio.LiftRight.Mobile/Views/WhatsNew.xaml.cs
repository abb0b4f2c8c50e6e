/*
 * Xamarin.Forms page whose content is defined in XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Renrilio.LiftRight.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WhatsNew : ContentPage
    {
        public WhatsNew()
        {
            // Builds the controls declared in XAML, so it must run before any of them is used.
            InitializeComponent();
        }
    }
}
