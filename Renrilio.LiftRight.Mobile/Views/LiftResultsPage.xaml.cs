/*
 * Resolves a LiftResultsViewModel from the service locator as both binding context and public
 * ViewModel, which callers set up after construction; the weight-limit label's unit follows the
 * metric setting, read once here.
 */
using CommonServiceLocator;
using Renrilio.LiftRight.Core.Interfaces;
using Renrilio.LiftRight.Mobile.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Renrilio.LiftRight.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LiftResultsPage : ContentPage
    {
        public LiftResultsViewModel ViewModel { get; }

        public LiftResultsPage()
        {
            InitializeComponent();
            BindingContext = ViewModel = ServiceLocator.Current.GetInstance<LiftResultsViewModel>();
            WeightLimitLabel.Text = ServiceLocator.Current.GetInstance<ISavedPreferences>().GetMetricUnitPreferenceValue()
                ? "Rec. Weight Limit(kg)"
                : "Rec. Weight Limit(lb)";
        }
    }
}
