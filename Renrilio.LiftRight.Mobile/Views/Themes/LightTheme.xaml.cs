/*
 * Code-behind that loads a resource dictionary's contents from its compiled XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Renrilio.LiftRight.Mobile.Views.Themes
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LightTheme : ResourceDictionary
	{
		public LightTheme ()
		{
			InitializeComponent ();
		}
	}
}
