/*
 * Shows a list of lifts bound to a LiftsViewModel taken from the service locator, and reloads that
 * list each time the page appears. Choosing a lift saves its id as the current lift when the id is
 * positive, then opens NewLiftPage with the id as PassedInId. The add button opens the same page
 * with -1. A menu item's delete hands its LiftDto to the view model.
 */
using System;
using System.ComponentModel;
using Renrilio.LiftRight.Core.Dto;
using Renrilio.LiftRight.Core.Resources;
using Renrilio.LiftRight.Mobile.Services;
using Renrilio.LiftRight.Mobile.ViewModels;
using Xamarin.Forms;
using CommonServiceLocator;
using Xamarin.Forms.Xaml;

namespace Renrilio.LiftRight.Mobile.Views
{
    [DesignTimeVisible(false)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LiftsPage : ContentPage
    {
        private readonly LiftsViewModel _viewModel;

        public LiftsPage()
        {
            InitializeComponent();

            // One instance serves both as the bindings' source and as the target of the handlers'
            // direct calls.
            BindingContext = _viewModel = ServiceLocator.Current.GetInstance<LiftsViewModel>();

            //The IOS message only displays if RuntimePlatform is iOS
            if (Device.RuntimePlatform == Device.iOS)
            {
                PrepareIOSDatabaseMessageLabel();
            }
        }

        async void OnItemSelected(object sender, SelectedItemChangedEventArgs args)
        {
            if (!(args.SelectedItem is LiftDto item))
            {
                return;
            }

            // Ids of zero or below are not saved, but navigation below still runs with them.
            if (item.Id > 0)
            {
                ServiceLocator.Current.GetInstance<SavedPreferences>().SetCurrentLiftIdValue(item.Id.ToString());
            }

            // The "///" prefix makes this an absolute Shell route.
            await Shell.Current.GoToAsync($"///{nameof(NewLiftPage)}?PassedInId={item.Id}");

            // Manually deselect item.
            LiftsListView.SelectedItem = null;
        }

        private async void AddLift_Clicked(object sender, EventArgs e)
        {
            // Uses the same PassedInId query key that OnItemSelected fills with a real id.
            await Shell.Current.GoToAsync($"///{nameof(NewLiftPage)}?PassedInId=-1");
        }

        public void DeleteLiftClicked(object sender, EventArgs e)
        {
            var menuItem = (MenuItem)sender;

            // The call is not awaited, so this handler returns before the delete finishes.
            _viewModel.DeleteLiftAsync((LiftDto)menuItem.CommandParameter);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, so returning from NewLiftPage reloads the list.
            _viewModel.LoadLiftsCommand.Execute(null);
        }

        //This will only appear on iOS
        private void PrepareIOSDatabaseMessageLabel()
        {
            IOSMessageLabel.Text = SystemMessages.IOSDatabaseMessage;
        }
    }
}
