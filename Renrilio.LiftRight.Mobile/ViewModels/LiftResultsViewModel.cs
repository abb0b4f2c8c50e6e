/*
 * Shows one lift's computed results and handles the actions taken from the results screen: risk
 * explanations, suggestion pages, email, photos, notes, saving and starting a new lift. Values
 * arrive through SetupLiftResultsViewModel, which calls ConfigureResultsView, or on tablets
 * through the "Calculate" message. Both paths fill the bindable strings from a LiftResultsDto and
 * then colour the two lift indexes by risk band. Private fields hold the current lift, photo and
 * notes, which the photo, notes, email and save paths read and replace, and changes are reported
 * back to the shared NewLiftViewModel. Most commands dereference the NewLiftViewModel that
 * SetupLiftResultsViewModel stores, so that call must come before them.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Input;
using AutoMapper;
using CommonServiceLocator;
using Renrilio.LiftRight.Business.Interfaces;
using Renrilio.LiftRight.Business.Interfaces.Rules;
using Renrilio.LiftRight.Business.Services;
using Renrilio.LiftRight.Core.Dto;
using Renrilio.LiftRight.Core.Interfaces;
using Renrilio.LiftRight.Core.Models;
using Renrilio.LiftRight.Core.Resources;
using Renrilio.LiftRight.Mobile.Services;
using Renrilio.LiftRight.Mobile.Views;
using Renrilio.LiftRight.Mobile.Views.RequirementsGuide;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Renrilio.LiftRight.Mobile.ViewModels
{
    public class LiftResultsViewModel : BaseViewModel
    {
        private string _horizontalOrigin;
        private string _horizontalDestination;
        private string _verticalOrigin;
        private string _verticalDestination;
        private string _rotationOrigin;
        private string _rotationDestination;
        private string _distance;
        private string _frequency;
        private string _coupling;
        private string _recWeightLimitOrigin;
        private string _recWeightLimitDestination;
        private string _liftIndexOrigin;
        private string _liftIndexDestination;
        private string _liftOriginWarningMessage;
        private string _liftDestinationWarningMessage;
        private string _notesDisplayLabel;
        private Color _liftIndexOriginColor;
        private Color _liftIndexDestinationColor;
        private ImageSource _liftPhoto;
        /// <summary>
        /// Null until SetupLiftResultsViewModel runs. The notes label setter, the save path and the
        /// change-reporting methods all dereference it, so it is the link back to the input
        /// screen's lift and its change flag.
        /// </summary>
        private NewLiftViewModel _newLiftViewModel;
        /// <summary>
        /// Used only on tablets, to focus the notes entry and to update the tablet title after a
        /// save.
        /// </summary>
        private TabletView _tabletView;
        /// <summary>
        /// Null before setup. Suggestion-page pushes use a null-conditional call and then do
        /// nothing, but the notes page push uses it directly and the name prompt receives it.
        /// </summary>
        private INavigation _navigation;
        private readonly IPhotoService _photoService;
        private readonly INotesService _notesService;
        private readonly IEmailService _emailService;
        private readonly ISavedPreferences _savedPreferences;
        private readonly IMapper _mapper;
        private readonly ILiftSaver _liftSaver;
        private readonly IEntryValidator _entryValidator;
        /// <summary>
        /// Each of these expression-bodied properties builds a new Command every time it is read,
        /// so every binding read gets a fresh instance, and none of them has a CanExecute check.
        /// </summary>
        public ICommand LabelTouchedCommand => new Command<object>(ExecuteLabelTouchedCommand);
        public ICommand SendEmailCommand => new Command<object>(ExecuteEmailCommand);
        public ICommand AddPhotoCommand => new Command<object>(ExecuteAddPhotoCommand);
        /// <summary>
        /// The boolean save result is discarded here; only the New Lift path acts on it.
        /// </summary>
        public ICommand SaveLiftCommand => new Command(async () => await ExecuteSaveLiftCommandAsync());
        public ICommand AddNotesCommand => new Command<object>(ExecuteAddNotesCommandAsync);
        public ICommand DisplayRiskLevelInformationCommand => new Command(ExecuteDisplayRiskLevelInformationCommand);
        public ICommand NewLiftCommand => new Command(ExecuteNewLiftCommandAsync);
        /// <summary>
        /// The two recommended weight limits are always shown in blue; only the lift index colours
        /// change by band.
        /// </summary>
        public Color RecWeightLimitOriginColor { get; } = Color.Blue;
        public Color RecWeightLimitDestinationColor { get; } = Color.Blue;

        public string HorizontalOrigin
        {
            get => _horizontalOrigin;

            set
            {
                _horizontalOrigin = value;
                OnPropertyChanged(nameof(HorizontalOrigin));
            }
        }

        public string HorizontalDestination
        {
            get => _horizontalDestination;

            set
            {
                _horizontalDestination = value;
                OnPropertyChanged(nameof(HorizontalDestination));
            }
        }

        public string VerticalOrigin
        {
            get => _verticalOrigin;

            set
            {
                _verticalOrigin = value;
                OnPropertyChanged(nameof(VerticalOrigin));
            }
        }

        public string VerticalDestination
        {
            get => _verticalDestination;

            set
            {
                _verticalDestination = value;
                OnPropertyChanged(nameof(VerticalDestination));
            }
        }

        public string RotationOrigin
        {
            get => _rotationOrigin;

            set
            {
                _rotationOrigin = value;
                OnPropertyChanged(nameof(RotationOrigin));
            }
        }

        public string RotationDestination
        {
            get => _rotationDestination;

            set
            {
                _rotationDestination = value;
                OnPropertyChanged(nameof(RotationDestination));
            }
        }

        public string Distance
        {
            get => _distance;

            set
            {
                _distance = value;
                OnPropertyChanged(nameof(Distance));
            }
        }

        public string Frequency
        {
            get => _frequency;

            set
            {
                _frequency = value;
                OnPropertyChanged(nameof(Frequency));
            }
        }

        public string Coupling
        {
            get => _coupling;

            set
            {
                _coupling = value;
                OnPropertyChanged(nameof(Coupling));
            }
        }

        public string RecWeightLimitOrigin
        {
            get => _recWeightLimitOrigin;

            set
            {
                _recWeightLimitOrigin = value;
                OnPropertyChanged(nameof(RecWeightLimitOrigin));
            }
        }

        public string RecWeightLimitDestination
        {
            get => _recWeightLimitDestination;

            set
            {
                _recWeightLimitDestination = value;
                OnPropertyChanged(nameof(RecWeightLimitDestination));
            }
        }

        public string LiftIndexOrigin
        {
            get => _liftIndexOrigin;

            set
            {
                _liftIndexOrigin = value;
                OnPropertyChanged(nameof(LiftIndexOrigin));
            }
        }

        public string LiftIndexDestination
        {
            get => _liftIndexDestination;

            set
            {
                _liftIndexDestination = value;
                OnPropertyChanged(nameof(LiftIndexDestination));
            }
        }

        public ImageSource LiftPhoto
        {
            get => _liftPhoto;

            set
            {
                _liftPhoto = value;
                OnPropertyChanged(nameof(LiftPhoto));
            }
        }

        public Color LiftIndexOriginColor
        {
            get => _liftIndexOriginColor;

            set
            {
                _liftIndexOriginColor = value;
                OnPropertyChanged(nameof(LiftIndexOriginColor));
            }
        }

        public Color LiftIndexDestinationColor
        {
            get => _liftIndexDestinationColor;

            set
            {
                _liftIndexDestinationColor = value;
                OnPropertyChanged(nameof(LiftIndexDestinationColor));
            }
        }

        public string LiftOriginWarningMessage
        {
            get => _liftOriginWarningMessage;

            set
            {
                _liftOriginWarningMessage = value;
                OnPropertyChanged(nameof(LiftOriginWarningMessage));
            }
        }

        public string LiftDestinationWarningMessage
        {
            get => _liftDestinationWarningMessage;

            set
            {

                _liftDestinationWarningMessage = value;
                OnPropertyChanged(nameof(LiftDestinationWarningMessage));
            }
        }

        public string NotesDisplayLabel
        {
            get => _notesDisplayLabel;

            set
            {
                _notesDisplayLabel = value;
                OnPropertyChanged(nameof(NotesDisplayLabel));
                // Besides updating the label, the text is copied into the input screen's notes, so
                // a later save carries the edited text. A lift without a notes object is left
                // unchanged. This dereferences _newLiftViewModel, so the label must not be set
                // before SetupLiftResultsViewModel.
                if (_newLiftViewModel.LiftItem.Notes != null)
                {
                    _newLiftViewModel.LiftItem.Notes.Notes = value;
                }
            }
        }
        /// <summary>
        /// The lift currently shown. PopulateViewWithPassedInValues replaces it with the caller's
        /// own instance, so notes attached later land on that shared object.
        /// </summary>
        private LiftDto _lift = new LiftDto();
        /// <summary>
        /// Photo and notes held for the shown lift. The camera, gallery and load paths replace or
        /// fill them, and email and save read them.
        /// </summary>
        private PhotoDto _photo = new PhotoDto();
        private LiftResultsDto _liftResults = new LiftResultsDto();
        private NotesDto _notes = new NotesDto();
        private readonly InputDialog _inputDialog = new InputDialog();
        private readonly Utility.DateUtility _dateUtility = new Utility.DateUtility();

        public LiftResultsViewModel(IPhotoService photoService, INotesService notesService, IEmailService emailService,
            ISavedPreferences savedPreferences, IMapper mapper, ILiftSaver liftSaver, IEntryValidator entryValidator)
        {
            _notesService = notesService;
            _photoService = photoService;
            _emailService = emailService;
            _savedPreferences = savedPreferences;
            _mapper = mapper;
            _liftSaver = liftSaver;
            _entryValidator = entryValidator;

            // Only tablets subscribe; there the results are refreshed by messages from the input
            // screen, while on phones results come only through SetupLiftResultsViewModel. This
            // instance is the registered subscriber for both messages.
            if (Device.Idiom == TargetIdiom.Tablet)
            {
                MessagingCenter.Subscribe<NewLiftViewModel, LiftTabletDto>(this, "Calculate", (sender, liftTabletDto) =>
                {
                    PopulateViewWithPassedInValues(liftTabletDto.LiftResultsDto, liftTabletDto.LiftDto);
                    SetResultColors();
                });

                // A clear from the input screen blanks the shown values but keeps the photo.
                MessagingCenter.Subscribe<NewLiftViewModel>(this, "Clear", (sender) => { ResetResults(false); });
            }
        }

        public void SetupLiftResultsViewModel(INavigation navigation, LiftResultsDto liftResults, LiftDto liftItem, NewLiftViewModel newLiftViewModel, TabletView tabletView)
        {
            // _newLiftViewModel is stored before ConfigureResultsView because loading notes ends
            // in the notes label setter, which writes through it.
            _newLiftViewModel = newLiftViewModel;
            ConfigureResultsView(liftResults, liftItem);
            _navigation = navigation;
            _tabletView = tabletView;
        }

        public void ConfigureResultsView(LiftResultsDto liftResults, LiftDto liftItem)
        {
            // A null lift leaves the previous values on screen. When a lift is given, liftResults
            // must be non-null too, since its fields are read unconditionally.
            if (liftItem != null)
            {
                PopulateViewWithPassedInValues(liftResults, liftItem);
                SetResultColors();
            }
        }

        private void SetResultColors()
        {
            var liftIndexColorOrigin = SelectTextColorByValue(Convert.ToDouble(_liftIndexOrigin));
            // A null colour, from a missing resource or a value that matches no band, leaves the
            // previous colour in place.
            if (liftIndexColorOrigin != null)
                LiftIndexOriginColor = (Color)liftIndexColorOrigin;
            
            var liftIndexColorDestination = SelectTextColorByValue(Convert.ToDouble(_liftIndexDestination));
            if (liftIndexColorDestination != null)
                LiftIndexDestinationColor = (Color)liftIndexColorDestination;
            
            LiftOriginWarningMessage = SelectRiskLevelMessageLabel(Convert.ToDouble(_liftIndexOrigin));
            LiftDestinationWarningMessage = SelectRiskLevelMessageLabel(Convert.ToDouble(_liftIndexDestination));
        }

        /// <summary>
        /// Bands are checked top to bottom on the two-decimal index. For example, 1.75 fails the
        /// first two cases and matches 1.51 to 2.00, which gives the moderate label. Displayed
        /// indexes carry two decimals, so the 0.01 steps between bands cover every value they can
        /// hold. NaN matches no case and returns an empty string.
        /// </summary>
        private string SelectRiskLevelMessageLabel(double value)
        {
            switch (value)
            {
                case var w when w <= 1.00:
                    return SystemMessages.VeryLowRiskMessageLabel;
                case var x when x >= 1.01 && x <= 1.5:
                    return SystemMessages.LowRiskMessageLabel;
                case var y when y >= 1.51 && y <= 2.00:
                    return SystemMessages.ModerateRiskMessageLabel;
                case var z when z >= 2.01 && z <= 3.00:
                    return SystemMessages.HighRiskMessageLabel;
                case var z when z >= 3.01:
                    return SystemMessages.VeryHighRiskMessageLabel;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Uses the same bands as the message labels and looks each colour up in the application
        /// resources by name. When the key is missing, TryGetValue leaves the out value null and
        /// the cast yields null, as the default case does.
        /// </summary>
        private static Color? SelectTextColorByValue(double value)
        {
            switch (value)
            {
                case var w when w <= 1.00:
                    Application.Current.Resources.TryGetValue(ColorResourceNames.ResultVeryLowRisk, out var veryLowRiskColor);
                    return (Color?)veryLowRiskColor;
                case var x when x >= 1.01 && x <= 1.5:
                    Application.Current.Resources.TryGetValue(ColorResourceNames.ResultLowRisk, out var lowRiskColor);
                    return (Color?)lowRiskColor;
                case var y when y >= 1.51 && y <= 2.00:
                    Application.Current.Resources.TryGetValue(ColorResourceNames.ResultModerateRisk, out var moderateRiskColor);
                    return (Color?)moderateRiskColor;
                case var z when z >= 2.01 && z <= 3.00:
                    Application.Current.Resources.TryGetValue(ColorResourceNames.ResultHighRisk, out var highRiskColor);
                    return (Color?)highRiskColor;
                case var z when z >= 3.01:
                    Application.Current.Resources.TryGetValue(ColorResourceNames.ResultVeryHighRisk, out var veryHighRiskColor);
                    return (Color?)veryHighRiskColor;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Same bands again, but returning the longer warning text for the risk information dialog
        /// instead of the short label.
        /// </summary>
        private string SelectRiskLevelDialogMessage(double value)
        {
            switch (value)
            {
                case var w when w <= 1.00:
                    return SystemMessages.VeryLowRiskWarning;
                case var x when x >= 1.01 && x <= 1.5:
                    return SystemMessages.LowRiskWarning;
                case var y when y >= 1.51 && y <= 2.00:
                    return SystemMessages.ModerateRiskWarning;
                case var z when z >= 2.01 && z <= 3.00:
                    return SystemMessages.HighRiskWarning;
                case var z when z >= 3.01:
                    return SystemMessages.VeryHighRiskWarning;
                default:
                    return string.Empty;
            }
        }

        private void ExecuteDisplayRiskLevelInformationCommand()
        {
            // The dialog explains only the origin index's band; the destination index is not used
            // here.
            // Cleared results leave an empty index, which reads as 0 as a missing one does.
            double.TryParse(_liftIndexOrigin, out double liftIndexOrigin);
            // The alert task is not awaited, so the command returns before the dialog closes.
            Application.Current.MainPage.DisplayAlert("Risk Level Information", SelectRiskLevelDialogMessage(liftIndexOrigin), "Ok");
        }

        private void ExecuteLabelTouchedCommand(object sender)
        {
            // The command parameter must be the tapped Label itself; anything else throws. The
            // label's text then selects the page.
            var label = sender as Label;
            if (label == null)
            {
                throw new ArgumentNullException(nameof(label));
            }

            NavigateToSuggestionPage(label.Text);
        }

        private void NavigateToSuggestionPage(string pageIdentifier)
        {
            // Matching is on the exact label text, including the unit-suffixed variants of the
            // horizontal and vertical labels. Any text without a matching case here reaches the
            // default and throws.
            switch (pageIdentifier)
            {
                case "Horizontal":
                case "Horizontal(in)":
                case "Horizontal(cm)":
                    // The push task is discarded, so nothing here waits on the navigation or
                    // observes it.
                    _  = _navigation?.PushAsync(new HorizontalPage());
                    break;
                case "Vertical":
                case "Vertical(in)":
                case "Vertical(cm)":
                    _ = _navigation?.PushAsync(new VerticalPage());
                    break;
                case "Rotation":
                    _ = _navigation?.PushAsync(new AnglePage());
                    break;
                case "Distance":
                    _ = _navigation?.PushAsync(new DistancePage());
                    break;
                case "Frequency":
                    _ = _navigation?.PushAsync(new FrequencyPage());
                    break;
                case "Coupling":
                    _ = _navigation?.PushAsync(new CouplingPage());
                    break;
                default:
                    throw new Exception("Unknown Suggestion Page");
            }
        }

        /// <summary>
        /// Order matters here. The save prompt must run before ResetResults and ResetLiftInputs, or
        /// the save would use inputs that have already been cleared. A lift is saved only when
        /// inputs changed and the user answers yes; a save that then fails or is cancelled keeps
        /// the lift on screen, and otherwise the reset and navigation follow.
        /// </summary>
        private async void ExecuteNewLiftCommandAsync()
        {
            // No prompt appears when this flag is not set. Photo and notes changes also set it,
            // through SetLiftPhotoChanged and SetLiftNotesChanged.
            if (_newLiftViewModel.InputsHaveChanged)
            {
                var newFieldWarningOption = await DisplaySaveLiftPrompt();

                if (newFieldWarningOption)
                {
                    if (!await ExecuteSaveLiftCommandAsync()) return;
                }
            }
            // On phones this also blanks the notes label. When the input screen's lift has a notes
            // object, that writes an empty string into it before its inputs are reset.
            ResetResults(true);
            _newLiftViewModel.ResetLiftInputs();
            // An absolute Shell route, so the new lift page replaces the navigation stack instead
            // of being pushed onto it.
            await Shell.Current.GoToAsync("///NewLiftPage?PassedInId=-1");
        }

        private async Task<bool> DisplaySaveLiftPrompt()
        {
            // Resolves to true for Yes and false for No.
            return await Application.Current.MainPage.DisplayAlert("Save Lift",
                "Lift inputs have changed. Do you want to save?", "Yes", "No");
        }

        private async void ExecuteEmailCommand(object sender)
        {
            // The current photo and notes are attached to the lift before sending, so the email
            // reflects what this screen holds even when it has not been saved.
            _lift.Photo = _photo;
            _lift.Notes = _notes;
            try
            {
                await _emailService.SendEmail(_lift, _liftResults, LiftOriginWarningMessage, LiftDestinationWarningMessage);
            }
            catch (FeatureNotSupportedException)
            {
                // Xamarin.Essentials throws this when the device offers no email support. It is
                // caught before the general handler so that it gets its own message.
                DisplayAlertDialog(SystemMessages.EmailNotSupportedTitle, SystemMessages.EmailNotSupportedMessage);
            }
            catch (Exception)
            {
                // Any other failure gets a generic message. In an async void method, nothing else
                // would catch it.
                DisplayAlertDialog(SystemMessages.UnexpectedEmailErrorTitle, SystemMessages.UnexpectedEmailErrorMessage);
            }
        }

        private void DisplayAlertDialog(string title, string message)
        {
            // Fire-and-forget: the alert task is not awaited.
            Application.Current.MainPage.DisplayAlert(title, message, "Ok");
        }

        private async void ExecuteAddNotesCommandAsync(object sender)
        {
            // On tablets, notes are edited in the tablet view itself, so no page is opened.
            if (Device.Idiom == TargetIdiom.Tablet)
            {
                _tabletView.FocusNotesEntry();
                return;
            }

            // The secondary background colour must exist as a Color resource, because it is
            // unboxed for the navigation bar below.
            Application.Current.Resources.TryGetValue("BackgroundSecondary", out var backgroundSecondaryColor);
            // An Id of 0 means the notes are not stored yet, so the page edits the in-memory
            // object. Stored notes are reloaded and mapped, so the page starts from the saved
            // text.
            if (_notes.Id == 0)
            {
                var notesPage = new NotesPage(_notes, this, _notes.Id, _notesService, _mapper);

                await _navigation.PushModalAsync(new NavigationPage(notesPage)
                {
                    BarBackgroundColor = (Color)backgroundSecondaryColor
                });
                return;
            }
            var notes = await _notesService.GetById(_notes.Id);
            var mappedNotes = _mapper.Map<NotesDto>(notes);
            var notesDisplayPage = new NotesPage(mappedNotes, this, _notes.Id, _notesService, _mapper);

            await _navigation.PushModalAsync(new NavigationPage(notesDisplayPage)
            {
                BarBackgroundColor = (Color)backgroundSecondaryColor
            });
        }

        private async void ExecuteAddPhotoCommand(object sender)
        {
            try
            {
                // The media plugin must be initialized before its capability flags and pickers are
                // used.
                await CrossMedia.Current.Initialize();

                var cameraOption = "Camera";
                var galleryOption = "Gallery";
                // The result is the text of the chosen button. Cancelling or dismissing gives
                // something other than the two options and ends at the default case.
                var selectedOption = await Application.Current.MainPage.DisplayActionSheet("Image Source", "Cancel", null,
                    new[] { cameraOption, galleryOption });

                switch (selectedOption)
                {
                    case var _ when string.Equals(selectedOption, cameraOption):
                        await StartCameraAction();
                        return;
                    // Gallery breaks out of the switch to reach the gallery call below it; camera
                    // returns directly.
                    case var _ when string.Equals(selectedOption, galleryOption):
                        break;
                    default:
                        return;
                }

                await StartImageGalleryAction();
            }
            catch (Exception)
            {
            }
        }

        private async Task<bool> StartCameraAction()
        {
            // Proceeds when either flag is set. Whether the photo is also saved to the album comes
            // from saved preferences.
            if (CrossMedia.Current.IsTakePhotoSupported || CrossMedia.Current.IsCameraAvailable)
            {
                var photo = await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions
                {
                    SaveToAlbum = _savedPreferences.GetPhotoSavePreferenceValue()
                });

                // A null photo means no picture came back from the camera, so nothing changes.
                if (photo == null)
                {
                    return false;
                }

                // The image source calls this factory each time it loads and opens a new rotated
                // stream then. The lines below separately copy one rotated stream into bytes for
                // saving and email.
                LiftPhoto = ImageSource.FromStream(() => photo.GetStreamWithImageRotatedForExternalStorage());
                var memoryStream = new MemoryStream();
                using var rotatedStream = photo.GetStreamWithImageRotatedForExternalStorage();
                await rotatedStream.CopyToAsync(memoryStream);
                _photo.PhotoBytes = memoryStream.ToArray();
                // Marks the inputs changed and puts this photo on the input screen's lift, so that
                // New Lift will prompt to save.
                SetLiftPhotoChanged(true, _photo);
                return true;
            }

            return false;
        }

        private async Task<bool> StartImageGalleryAction()
        {
            // Returns false when picking is unsupported or no photo comes back. Otherwise it
            // stores the photo the same way as the camera path.
            if (CrossMedia.Current.IsPickPhotoSupported)
            {
                var photo = await CrossMedia.Current.PickPhotoAsync(new PickMediaOptions());
                if (photo != null)
                {
                    LiftPhoto = ImageSource.FromStream(() => photo.GetStreamWithImageRotatedForExternalStorage());
                    var memoryStream = new MemoryStream();
                    using var rotatedStream = photo.GetStreamWithImageRotatedForExternalStorage();
                    await rotatedStream.CopyToAsync(memoryStream);
                    _photo.PhotoBytes = memoryStream.ToArray();
                    SetLiftPhotoChanged(true, _photo);
                    return true;
                }
            }
            else
            {
                return false;
            }
            return false;
        }

        private async Task<bool> ExecuteSaveLiftCommandAsync()
        {
            if (Device.Idiom == TargetIdiom.Tablet)
            {
                // On tablets the lift is rebuilt from the input screen at each save, after its
                // entries pass validation. A non-empty message means invalid input, which is shown
                // and stops the save. On phones, the lift already set by
                // PopulateViewWithPassedInValues is saved.
                var invalidEntryMessage = _entryValidator.AreEntriesValid(_newLiftViewModel.GetEntryFieldKeyValuePairCollection());
                if (string.IsNullOrEmpty(invalidEntryMessage))
                {
                    _lift = PopulateLiftFromInputScreen();
                }
                else
                {
                    _newLiftViewModel.DisplayDialog(invalidEntryMessage);
                    return false;
                }
            }

            string liftName;
            // A blank name prompts for one. A null result from the dialog leads to the not-saved
            // branch below.
            if (string.IsNullOrWhiteSpace(_lift.Name))
            {
                liftName = await _inputDialog.InputBox(_navigation);
            }
            else
            {
                liftName = _lift.Name;
            }

            // The date is attached before the name check, so a lift whose name prompt returns null
            // still keeps the date it was given.
            if (string.IsNullOrEmpty(_lift.SavedDate))
            {
                _dateUtility.AttachDateToLift(_lift);
            }

            if (liftName != null)
            {
                // The tablet title and the alert below read _lift.Name, which SaveLiftAsync sets
                // for a new lift; the phone title uses liftName.
                await SaveLiftAsync(_lift, liftName);
                if (Device.Idiom == TargetIdiom.Tablet)
                {
                    _tabletView.TabletViewModel.Title = _lift.Name;
                    ServiceLocator.Current.GetInstance<SavedPreferences>()
                        .SetCurrentLiftIdValue(_lift.Id.ToString());
                }
                else
                {
                    Title = liftName;
                }
                await Application.Current.MainPage.DisplayAlert("Alert", "Lift " + _lift.Name + " is saved.", "ok");

                // Stores the saved lift's Id as the current lift in preferences.
                ServiceLocator.Current.GetInstance<SavedPreferences>()
                    .SetCurrentLiftIdValue(_lift.Id.ToString());
                // Passing false with null forwards false to InputPropertyChanged and leaves the
                // input screen's notes and photo untouched.
                SetLiftNotesChanged(false, null);
                SetLiftPhotoChanged(false, null);
                return true;
            }
            else
            {
                await Application.Current.MainPage.DisplayAlert("Alert", "Lift  was not saved.", "ok");
                return false;
            }
        }

        private LiftDto PopulateLiftFromInputScreen()
        {
            // Builds a fresh lift from the input screen but keeps the notes and photo already on
            // the current lift. When the current lift has no photo, the held photo is used
            // instead.
            var userInputValues = _newLiftViewModel.PopulateLiftItemWithInputs();
            if (_lift.Notes != null)
            {
                userInputValues.Notes = _lift.Notes;
            }

            if (_lift.Photo != null)
            {
                userInputValues.Photo = _lift.Photo;
            }
            else if (_photo != null)
            {
                userInputValues.Photo = _photo;
            }
            return userInputValues;
        }

        private void PopulateViewWithPassedInValues(LiftResultsDto liftResults, LiftDto liftItem)
        {
            // The caller's lift instance is kept by reference, so later note and photo assignments
            // land on that object.
            _lift = liftItem;
            Title = liftResults.Name;
            // The lift's own name is the title that remains.
            Title = liftItem.Name;
            // Notes load before the numbers and the photo loads after them. Both loaders are async
            // void, so a fetch of a stored record may finish after this method returns.
            if (liftItem.Notes != null)
            {
                LoadSavedNotes(liftItem.Notes);
            }
            // "##.00" always gives two decimals and drops a leading zero: 1.756 shows as "1.76",
            // 0.5 as ".50" and 0 as ".00". SetResultColors parses these strings back.
            HorizontalOrigin = liftResults.HorizontalOrigin.ToString("##.00");
            HorizontalDestination = liftResults.HorizontalDestination.ToString("##.00");
            VerticalOrigin = liftResults.VerticalOrigin.ToString("##.00");
            VerticalDestination = liftResults.VerticalDestination.ToString("##.00");
            RotationOrigin = liftResults.RotationOrigin.ToString("##.00");
            Distance = liftResults.Distance.ToString("##.00");
            RotationDestination = liftResults.RotationDestination.ToString("##.00");
            Frequency = liftResults.Frequency.ToString("##.00");
            Coupling = liftResults.Coupling.ToString("##.00");
            RecWeightLimitOrigin = liftResults.WeightOrigin.ToString("##.00");
            RecWeightLimitDestination = liftResults.WeightDestination.ToString("##.00");
            LiftIndexOrigin = liftResults.LiftIndexOrigin.ToString("##.00");
            LiftIndexDestination = liftResults.LiftIndexDestination.ToString("##.00");
            if (liftItem.Photo != null)
            {
                LoadSavedPhoto(liftItem.Photo);
            }
            // Kept so that email sends the same results that are displayed.
            _liftResults = liftResults;
        }

        public void ResetResults(bool clearPhotoFlag)
        {
            // Only the displayed strings, the warnings and, when asked, the photo are blanked. The
            // held lift, photo, notes, results and index colours stay as they were. Passing false
            // keeps the shown photo.
            HorizontalOrigin = string.Empty;
            HorizontalDestination = string.Empty;
            VerticalOrigin = string.Empty;
            VerticalDestination = string.Empty;
            RotationOrigin = string.Empty;
            Distance = string.Empty;
            RotationDestination = string.Empty;
            Frequency = string.Empty;
            Coupling = string.Empty;
            RecWeightLimitOrigin = string.Empty;
            RecWeightLimitDestination = string.Empty;
            LiftIndexOrigin = string.Empty;
            LiftIndexDestination = string.Empty;
            LiftOriginWarningMessage = string.Empty;
            LiftDestinationWarningMessage = string.Empty;
            SetNotesDisplayLabel(string.Empty);
            if (clearPhotoFlag)
            {
                LiftPhoto = null;
            }
        }

        public async void LoadSavedPhoto(PhotoDto photoItem)
        {
            // A positive Id means the photo is stored, so it is reloaded and mapped. Otherwise the
            // given in-memory photo is used as is.
            if (photoItem.Id > 0)
            {
                var photo = await _photoService.GetById(photoItem.Id);
                _photo = _mapper.Map<PhotoDto>(photo);
            }
            else
            {
                _photo = photoItem;
            }

            if (_photo.PhotoBytes != null)
            {
                // Capturing the bytes in a local keeps the image tied to this photo even if _photo
                // is replaced later.
                var photoBytes = _photo.PhotoBytes;
                // Each read by the image source gets a new stream from the start of the bytes.
                LiftPhoto = ImageSource.FromStream(() => new MemoryStream(photoBytes));
            }
        }

        private async void LoadSavedNotes(NotesDto notesItem)
        {
            // Stored notes are reloaded and mapped, while unsaved ones are used directly. Either
            // way the text is then shown in the label on phones.
            if (notesItem.Id > 0)
            {
                var notes = await _notesService.GetById(notesItem.Id);
                _notes = _mapper.Map<NotesDto>(notes);
            }
            else
            {
                _notes = notesItem;
            }
            SetNotesDisplayLabel(_notes.Notes);
        }

        private async Task SaveLiftAsync(LiftDto liftItem, string liftName)
        {
            // Only a new lift, with Id 0, takes the prompted name. An empty name becomes "Lift"
            // plus the hash code of the current time, for example Lift-1234 when the hash is
            // negative. An existing lift keeps its name.
            if (liftItem.Id == 0)
            {
                if (!string.IsNullOrEmpty(liftName))
                {
                    liftItem.Name = liftName;
                }
                else
                {
                    liftItem.Name = "Lift" + DateTime.Now.GetHashCode();
                }
            }

            // Mapped copies of the held photo and notes replace the lift's own, but only when
            // there are photo bytes or non-null note text.
            if (_photo.PhotoBytes != null)
            {
                liftItem.Photo = _mapper.Map<PhotoDto>(_photo);
            }

            if (_notes.Notes != null)
            {
                liftItem.Notes = _mapper.Map<NotesDto>(_notes);
            }

            await _liftSaver.Save(liftItem);
            // The input screen is pointed at the saved lift instance, so its later change tracking
            // and notes writes act on that object.
            _newLiftViewModel.LiftItem = liftItem;
        }

        public void SetNotesItemForSave(NotesDto notesItem)
        {
            // Unsaved notes, with Id 0, are copied into a new object on the lift, and _notes is
            // left as is. Stored notes are shared by reference between the lift and _notes.
            if (notesItem.Id == 0)
            {
                var notes = new NotesDto
                {
                    Id = notesItem.Id,
                    Notes = notesItem.Notes
                };
                _lift.Notes = notes;
            }
            else
            {
                _lift.Notes = notesItem;
                _notes = notesItem;
            }
            SetNotesDisplayLabel(_lift.Notes.Notes);
        }

        public void CheckForNotesChange(NotesDto originalNotesItem, string notes)
        {
            // Only a real text change updates the original object and raises the change flag;
            // equal text leaves the flag untouched.
            if (originalNotesItem.Notes != notes)
            {
                originalNotesItem.Notes = notes;
                SetLiftNotesChanged(true, originalNotesItem);
            }
        }

        public void SetLiftNotesChanged(bool notesChanged, NotesDto updatedNotes)
        {
            // A null updated object leaves the input screen's lift notes as they are; the flag is
            // forwarded either way.
            if (updatedNotes != null)
            {
                _newLiftViewModel.LiftItem.Notes = updatedNotes;
            }
            _newLiftViewModel.InputPropertyChanged(notesChanged);
        }

        public void SetLiftPhotoChanged(bool photoChanged, PhotoDto updatedPhoto)
        {
            // As with notes, a null photo leaves the input screen's lift photo unchanged, while
            // the flag is still forwarded.
            if (updatedPhoto != null)
            {
                _newLiftViewModel.LiftItem.Photo = updatedPhoto;
            }
            _newLiftViewModel.InputPropertyChanged(photoChanged);
        }

        private void SetNotesDisplayLabel(string notes)
        {
            // Only phones show the label. On tablets, both the label and the setter's write-back
            // into the input screen's notes are skipped.
            if(Device.Idiom == TargetIdiom.Phone)
            {
                NotesDisplayLabel = notes;
            }
        }

    }
}
