using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Renrilio.LiftRight.Mobile.Views.RequirementsGuide
{
    /// <summary>
    /// Page that explains how the vertical origin and destination of a lift affect its safety.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VerticalPage : ContentPage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VerticalPage"/> class.
        /// </summary>
        public VerticalPage()
        {
            // Builds the ScrollView and labels declared in VerticalPage.xaml; without this call
            // the page stays blank.
            InitializeComponent();
        }
    }
}
