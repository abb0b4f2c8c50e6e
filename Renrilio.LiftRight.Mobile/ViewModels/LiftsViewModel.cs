/*
 * Loads every lift, builds a view DTO for each by adding its duration, coupling, photo and notes
 * data, and holds the results in an observable collection for the page to bind to. It can also
 * delete a lift and report the outcome in an alert. LoadLiftsCommand runs ExecuteLoadLiftsCommand,
 * which sets IsBusy, clears Lifts, refills it through AddLiftsToListViewAsync and then sets
 * IsEmpty and IsNotEmpty from the count. DeleteLiftAsync takes an item out of Lifts only when the
 * deleter returns true.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Forms;
using System.Linq;
using System.Resources;
using Renrilio.LiftRight.Core.Dto;
using Renrilio.LiftRight.Repository.Interfaces;
using Renrilio.LiftRight.Business.Interfaces;
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using Renrilio.LiftRight.Configuration;
using Renrilio.LiftRight.Core.Models;

namespace Renrilio.LiftRight.Mobile.ViewModels
{
    public class LiftsViewModel : BaseViewModel
    {
        private readonly ICouplingService _couplingService;
        private readonly IDurationService _durationService;
        private readonly ILiftService _liftService;
        private readonly IPhotoService _photoService;
        private readonly INotesService _notesService;
        private readonly ILiftDeleter _liftDeleter;
        private readonly IMapper _mapper;

        public ObservableCollection<LiftDto> Lifts { get; set; }
        public Command LoadLiftsCommand { get; set; }

        private bool _isEmpty;
        private bool _isNotEmpty;

        public LiftsViewModel(ICouplingService couplingService, IDurationService durationService, ILiftService liftService, IPhotoService photoService,INotesService notesService,  ILiftDeleter liftDeleter, IMapper mapper)
        {
            _couplingService = couplingService;
            _durationService = durationService;
            _liftService = liftService;
            _photoService = photoService;
            _notesService = notesService;
            _liftDeleter = liftDeleter;

            _mapper = mapper;
            Title = "Manage Lifts";
            Lifts = new ObservableCollection<LiftDto>();
            LoadLiftsCommand = new Command(async () => await ExecuteLoadLiftsCommand());
        }
       
        async Task ExecuteLoadLiftsCommand()
        {
            // Without this guard, a second trigger during a load would clear and refill Lifts
            // alongside the first run, and both loops would add their items.
            if (IsBusy)
            {
                return;
            }
            IsBusy = true;

            try
            {
                // Each run rebuilds the whole list, so repeated refreshes never pile up
                // duplicates.
                Lifts.Clear();

                await AddLiftsToListViewAsync();

                // Both flags come from the same count, so exactly one is true: zero lifts gives
                // IsEmpty true and IsNotEmpty false.
                IsEmpty = Lifts.Count == 0;
                IsNotEmpty = Lifts.Count > 0;

            }
            catch (Exception)
            {

            }
            finally
            {
                // IsBusy is reset in finally so it clears even when loading throws; otherwise
                // every later load would stop at the guard.
                IsBusy = false;

            }
        }
        public bool IsEmpty
        {
            get => _isEmpty;
            set => SetProperty(ref _isEmpty, value);
        }

        public bool IsNotEmpty
        {
            get => _isNotEmpty;
            set => SetProperty(ref _isNotEmpty, value);
        }

        private async Task AddLiftsToListViewAsync()
        {
            //get all the lifts from the db
            List<Lift> coreLifts = (await _liftService.GetAll()).ToList();

            foreach (var coreLift in coreLifts)
            {
                // The base lift is mapped first, and the related data fetched below is attached
                // onto this DTO.
                var viewLift = _mapper.Map<LiftDto>(coreLift);

                //get the Duration data for the lift
                Duration coreDuration = await _durationService.GetById(coreLift.Id);
                DurationDto viewDuration = _mapper.Map<DurationDto>(coreDuration);

                viewLift.Duration = viewDuration;

                //get the Coupling data for the lift
                Coupling coreCoupling = await _couplingService.GetById(coreLift.Id);
                CouplingDto viewCoupling = _mapper.Map<CouplingDto>(coreCoupling);
                viewLift.Coupling = viewCoupling;

                //get the Photo data for the lift
                Photo corePhoto = await _photoService.GetById(coreLift.Id);
                // A photo is optional. When one is found, a Photo already produced by the lift
                // mapping is kept and only its Id is set from the fetched record; otherwise a
                // mapped copy is created.
                if (corePhoto is not null)
                {
                    if (viewLift.Photo == null)
                        viewLift.Photo = _mapper.Map<PhotoDto>(corePhoto);
                    viewLift.Photo.Id = corePhoto.Id;
                }

                //get the Notes data for the lift
                Notes coreNotes = await _notesService.GetById(coreLift.Id);
                if (coreNotes is not null)
                {
                    // For notes, only an empty NotesDto carrying the fetched Id is created; the
                    // note contents are not mapped here.
                    if (viewLift.Notes == null)
                        viewLift.Notes = new NotesDto();
                    viewLift.Notes.Id = coreNotes.Id;
                }

                Lifts.Add(viewLift);
            }

        }

        public async Task DeleteLiftAsync(LiftDto selectedLiftItem)
        {
            try
            {
                // The passed-in instance is removed, so the list changes only when the deleter
                // reports success.
                if(await _liftDeleter.Delete(selectedLiftItem)) {
                    Lifts.Remove(selectedLiftItem);

                    await Application.Current.MainPage.DisplayAlert("Alert", "Lift has been deleted", "OK");
                }
                else
                {
                    await Application.Current.MainPage.DisplayAlert("Alert", "Lift has not been deleted.", "OK");
                }
            }
            catch
            {
                // An exception from the delete or from the success alert shows the same message as
                // a false result.
                await Application.Current.MainPage.DisplayAlert("Alert", "Lift has not been deleted.", "OK");
            }
        }
    }
}
