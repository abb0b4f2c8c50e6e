using CommonServiceLocator;
using Renrilio.LiftRight.Core.Interfaces;
using Renrilio.LiftRight.Mobile.ViewModels;
using System.ComponentModel;
using Xamarin.Forms;

namespace Renrilio.LiftRight.Mobile.Views
{
    [QueryProperty("PassedInId", "PassedInId")]
    [DesignTimeVisible(false)]
    public partial class NewLiftPage : ContentPage
    {
        public NewLiftViewModel ViewModel { get; }

        /// <summary>
        /// -1 starts a new lift; a saved lift's id loads it, titled with its name. Shell hands the
        /// id again whenever Home's pages change, and keeps the pages pushed over Home when
        /// another page switches to it, so only an id from another page counts, and those pages
        /// are closed first.
        /// </summary>
        public string PassedInId
        {
            set
            {
                if (value == null || Shell.Current.CurrentState.Location.OriginalString.StartsWith("//NewLiftPage"))
                {
                    return;
                }

                Navigation.PopToRootAsync(false);
                _ = ViewModel.LoadLiftAsync(int.Parse(value));
            }
        }

        public NewLiftPage()
        {
            // Loads the XAML layout; the labels' tap commands pass the tapped label itself as
            // their parameter.
            InitializeComponent ();
            BindingContext = ViewModel = ServiceLocator.Current.GetInstance<NewLiftViewModel>();
            ViewModel.Navigation = Navigation;
        }

        /// <summary>
        /// The unit labels follow the Settings choice, which may change while the page is kept.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            SetUnitLabels();
        }

        public void SetUnitLabels()
        {
            var isMetric = ServiceLocator.Current.GetInstance<ISavedPreferences>().GetMetricUnitPreferenceValue();
            HorizontalLabel.Text = isMetric ? "Horizontal(cm)" : "Horizontal(in)";
            VerticalLabel.Text = isMetric ? "Vertical(cm)" : "Vertical(in)";
            ObjectWeightLabel.Text = isMetric ? "Object Weight(kg)" : "Object Weight(lb)";
        }
    }
}
