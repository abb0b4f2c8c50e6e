using Renrilio.LiftRight.Mobile.ViewModels;
using System.ComponentModel;
using Xamarin.Forms;

namespace Renrilio.LiftRight.Mobile.Views
{
    [QueryProperty("PassedInId", "PassedInId")]
    [DesignTimeVisible(false)]
    public partial class NewLiftPage : ContentPage
    {
        public NewLiftPage()
        {
            // Loads the XAML layout; the labels' tap commands pass the tapped label itself as
            // their parameter.
            InitializeComponent ();
        }
    }
}
