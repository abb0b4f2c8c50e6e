/*
 * Code-behind for a modal notes editor; the notes object, the results view model and the services
 * all come from whoever opens it, and the page closes itself on either button.
 */
using System;
using AutoMapper;
using Renrilio.LiftRight.Business.Interfaces;
using Renrilio.LiftRight.Core.Dto;
using Renrilio.LiftRight.Core.Models;
using Renrilio.LiftRight.Mobile.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Renrilio.LiftRight.Mobile.Views
{
    /// <summary>
    /// Modal editor for a lift's notes. Save hands the text back to the results view model and,
    /// for notes already stored (a positive id), stores it through the notes service.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotesPage : ContentPage
    {
        private readonly NotesDto _notesItem;
        private readonly LiftResultsViewModel _liftResultsViewModel;
        private readonly int _notesId;
        private readonly INotesService _notesService;
        private readonly IMapper _mapper;

        public NotesPage(NotesDto notesItem, LiftResultsViewModel liftResultsViewModel, int notesId, INotesService notesService, IMapper mapper)
        {
            InitializeComponent();
            _notesItem = notesItem;
            _liftResultsViewModel = liftResultsViewModel;
            _notesId = notesId;
            _notesService = notesService;
            _mapper = mapper;
            NotesEditor.Text = notesItem.Notes;
        }

        private async void OnSaveClicked(object sender, EventArgs e)
        {
            // Update maps _notesItem after this call has run, so it stores whatever this call left
            // on the item; the editor text reaches storage only that way.
            _liftResultsViewModel.CheckForNotesChange(_notesItem, NotesEditor.Text);
            // A zero or negative id means the notes are not stored yet; they are then only handed
            // to SetNotesItemForSave for a later save.
            if (_notesId > 0)
            {
                await _notesService.Update(_mapper.Map<Notes>(_notesItem));
            }

            _liftResultsViewModel.SetNotesItemForSave(_notesItem);
            // The page closes only after any update has finished.
            await Navigation.PopModalAsync();
        }

        private async void OnCancelClicked(object sender, EventArgs e)
        {
            await Navigation.PopModalAsync();
        }
    }
}
