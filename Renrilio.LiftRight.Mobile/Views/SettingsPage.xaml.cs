/*
 * Binds the settings page to a SettingsViewModel from the service locator, which must be
 * configured before this page is built.
 */
using CommonServiceLocator;
using Renrilio.LiftRight.Mobile.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Renrilio.LiftRight.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsPage : ContentPage
    {
        public SettingsPage()
        {
            InitializeComponent();
            BindingContext = ServiceLocator.Current.GetInstance<SettingsViewModel>();
        }
    }
}
