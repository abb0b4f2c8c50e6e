/*
 * A Xamarin.Forms page, hidden from the designer, whose layout is defined in XAML.
 */
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Renrilio.LiftRight.Mobile.Views
{
    [DesignTimeVisible(false)]
    public partial class DisclaimerPage : ContentPage
    {
        public DisclaimerPage()
        {
            // Builds the page's controls from its paired XAML markup.
            InitializeComponent();
        }
    }
}
