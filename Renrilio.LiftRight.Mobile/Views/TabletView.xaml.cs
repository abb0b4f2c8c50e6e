/*
 * Builds the tablet screen from a NewLiftPage and a LiftResultsPage, moving their content views
 * into this page's two hosts. It wires the results view model to the form's view model and to this
 * page. A query id is passed on to the form page, and notes typed here reach the results view
 * model on every keystroke.
 */
using Renrilio.LiftRight.Core.Dto;
using Renrilio.LiftRight.Mobile.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Renrilio.LiftRight.Mobile.Views
{
    /// <summary>
    /// Home on tablets: the input form of NewLiftPage and the results of LiftResultsPage on one
    /// screen, bound to the same view models, with the notes edited in place.
    /// </summary>
    [QueryProperty("PassedInId", "PassedInId")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TabletView : ContentPage
    {
        private readonly NewLiftPage _newLiftPage = new NewLiftPage();
        private readonly LiftResultsPage _liftResultsPage = new LiftResultsPage();

        public TabletViewModel TabletViewModel { get; } = new TabletViewModel();

        public string PassedInId
        {
            // Write-only; the value goes straight to the form page's PassedInId.
            set => _newLiftPage.PassedInId = value;
        }

        public TabletView()
        {
            InitializeComponent();
            BindingContext = TabletViewModel;
            // The inner pages are never shown; their views move here, so each host is given its
            // page's view model as binding context.
            InputsView.Content = TakeContent(_newLiftPage);
            InputsView.BindingContext = _newLiftPage.ViewModel;
            ResultsView.Content = TakeContent(_liftResultsPage);
            ResultsView.BindingContext = _liftResultsPage.ViewModel;
            _newLiftPage.ViewModel.Navigation = Navigation;
            _liftResultsPage.ViewModel.SetupLiftResultsViewModel(Navigation, null, null, _newLiftPage.ViewModel, this);
            NewLiftToolbarItem.Command = _liftResultsPage.ViewModel.NewLiftCommand;
        }

        private static View TakeContent(ContentPage page)
        {
            // Setting the page's Content to null detaches the view from that page, so it can be
            // given a new parent here.
            var content = page.Content;
            page.Content = null;
            return content;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _newLiftPage.SetUnitLabels();
        }

        public void FocusNotesEntry()
        {
            NotesEntry.Focus();
        }

        private void OnNotesChanged(object sender, TextChangedEventArgs e)
        {
            // When the lift has no notes object, a fresh NotesDto is used on each keystroke, and
            // it is not put back on LiftItem.
            var notes = _newLiftPage.ViewModel.LiftItem.Notes ?? new NotesDto();
            _liftResultsPage.ViewModel.CheckForNotesChange(notes, e.NewTextValue);
            _liftResultsPage.ViewModel.SetNotesItemForSave(notes);
        }
    }
}
