/*
 * Code-behind for a Xamarin.Forms page whose layout is compiled from its XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Renrilio.LiftRight.Mobile.Views.MeasurementGuide
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LiftsMinMgPage : ContentPage
	{
		public LiftsMinMgPage()
		{
			// Builds the controls declared in XAML; without this call the page shows nothing.
			InitializeComponent();
		}
	}
}
