/*
 * Code-behind for a page that lists the fixed guide entries: the view model comes from the service
 * locator, receives this page's Navigation and becomes the binding context, and a tapped entry's
 * text is passed to it before the selection is cleared.
 */
using Renrilio.LiftRight.Core.Constants;
using Renrilio.LiftRight.Mobile.ViewModels;

using CommonServiceLocator;


using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Renrilio.LiftRight.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MeasurementGuidePage
    {
        private readonly MeasurementGuidePageViewModel _measurementGuidePageViewModel;

        public MeasurementGuidePage()
        {
            InitializeComponent();
            _measurementGuidePageViewModel = ServiceLocator.Current.GetInstance<MeasurementGuidePageViewModel>();
            _measurementGuidePageViewModel.SetupMeasurementGuidePageViewModel(Navigation);
            BindingContext = _measurementGuidePageViewModel;
            GuideListView.ItemsSource = GuideConstants.Guides;
        }

        public void ListViewItemSelected(object sender, SelectedItemChangedEventArgs item)
        {
            // Clearing SelectedItem below raises this handler again with null, so this return
            // stops a second call and lets the same entry be tapped again.
            if (item.SelectedItem is null)
                return;
            _measurementGuidePageViewModel.ShowPageSelected(item.SelectedItem.ToString());
            ((ListView)sender).SelectedItem = null;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, so the shared view model is handed this page's Navigation
            // again and rebound.
            _measurementGuidePageViewModel.SetupMeasurementGuidePageViewModel(Navigation);
            BindingContext = _measurementGuidePageViewModel;
        }
    }
}
