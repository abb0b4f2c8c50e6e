/*
 * Code-behind for a XAML-compiled page; its constructor only calls InitializeComponent.
 */
using Xamarin.Forms.Xaml;

namespace Renrilio.LiftRight.Mobile.Views.MeasurementGuide
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class VerticalMgPage
	{
		public VerticalMgPage()
		{
			InitializeComponent();
		}
	}
}
