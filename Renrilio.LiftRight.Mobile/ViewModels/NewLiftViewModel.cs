/*
 * Keeps the lift form's entry text and duration and coupling picks, turns them into LiftItem, and
 * runs the NIOSH calculation or the new-lift save on it. Entry setters and picks mark the inputs
 * as changed and refresh the bound colours. SetInputs, used by ResetLiftInputs and LoadLiftAsync,
 * writes the backing fields directly and clears that flag. ValidateInputs is the gate for both
 * Calculate and the save: it checks the raw text before PopulateLiftItemWithInputs parses it.
 * LiftItem is the one object the form fills, the results page receives and the saver stores.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using AutoMapper;
using Renrilio.LiftRight.Business.Interfaces;
using Renrilio.LiftRight.Business.Interfaces.Rules;
using Renrilio.LiftRight.Business.Services;
using Renrilio.LiftRight.Core.Constants;
using Renrilio.LiftRight.Core.Dto;
using Renrilio.LiftRight.Core.Interfaces;
using Renrilio.LiftRight.Core.Resources;
using Renrilio.LiftRight.Mobile.Views;
using Xamarin.Forms;
using CouplingOption = Renrilio.LiftRight.Core.Enums.Coupling.CouplingOption;
using DurationOption = Renrilio.LiftRight.Core.Enums.Duration.DurationOption;

namespace Renrilio.LiftRight.Mobile.ViewModels
{
    /// <summary>
    /// View model behind the lift input form. Calculate validates the inputs, then shows the
    /// results: on phones by pushing the results page, on tablets through the "Calculate"
    /// message that LiftResultsViewModel listens for.
    /// </summary>
    public class NewLiftViewModel : BaseViewModel
    {
        /// <summary>
        /// _entryValidator checks the raw text; _limitationsValidator and _liftValidator then check
        /// the parsed lift, in that order, in ValidateInputs.
        /// </summary>
        private readonly IEntryValidator _entryValidator;
        private readonly ILiftValidator _liftValidator;
        private readonly ILimitationsValidator _limitationsValidator;
        private readonly INioshCalculation _nioshCalculation;
        private readonly IUnitConverter _unitConverter;
        private readonly ILiftService _liftService;
        private readonly ILiftSaver _liftSaver;
        private readonly ISavedPreferences _savedPreferences;
        private readonly IMapper _mapper;
        /// <summary>
        /// Theme colours are read once in the constructor, so changing a theme resource later does
        /// not change these.
        /// </summary>
        private readonly Color _selectedBackground;
        private readonly Color _deselectedBackground;
        private readonly Color _selectedText;
        private readonly Color _deselectedText;
        private readonly Color _enabledCalculateBackground;
        private readonly Color _disabledCalculateBackground;
        /// <summary>
        /// Entry text as typed; it becomes a number only in PopulateLiftItemWithInputs, after the
        /// entry validator has passed it.
        /// </summary>
        private string _horizontalOrigin = string.Empty;
        private string _horizontalDestination = string.Empty;
        private string _verticalOrigin = string.Empty;
        private string _verticalDestination = string.Empty;
        private string _rotationOrigin = string.Empty;
        private string _rotationDestination = string.Empty;
        private string _liftsPerMinute = string.Empty;
        private string _objectWeight = string.Empty;
        /// <summary>
        /// None means nothing is picked: every option then shows as deselected and the entry
        /// collection gives an empty value.
        /// </summary>
        private DurationOption _duration = DurationOption.None;
        private CouplingOption _coupling = CouplingOption.None;

        /// <summary>
        /// Must be set by the owning page before Calculate runs on a phone, which pushes onto it,
        /// and before a label is touched.
        /// </summary>
        public INavigation Navigation { get; set; }

        /// <summary>
        /// Replaced by a new object in ResetLiftInputs and LoadLiftAsync, and filled in by
        /// ValidateInputs; code that keeps the old reference keeps the old lift.
        /// </summary>
        public LiftDto LiftItem { get; set; } = new LiftDto();

        /// <summary>
        /// True after any entry edit or pick and false after SetInputs; here it decides only
        /// whether the new-lift command offers to save.
        /// </summary>
        public bool InputsHaveChanged { get; private set; }

        /// <summary>
        /// Each getter creates a new Command on every read; none has a can-execute check, so the
        /// bound buttons are always enabled.
        /// </summary>
        public ICommand CalculateCommand => new Command(async () => await ExecuteCalculateCommandAsync());
        public ICommand NewLiftCommand => new Command(async () => await ExecuteNewLiftCommandAsync());
        public ICommand LabelTouchedCommand => new Command<object>(ExecuteLabelTouchedCommand);
        public ICommand DurationShortCommand => new Command(() => SelectDuration(DurationOption.Short));
        public ICommand DurationMediumCommand => new Command(() => SelectDuration(DurationOption.Medium));
        public ICommand DurationLongCommand => new Command(() => SelectDuration(DurationOption.Long));
        public ICommand CouplingGoodCommand => new Command(() => SelectCoupling(CouplingOption.Good));
        public ICommand CouplingFairCommand => new Command(() => SelectCoupling(CouplingOption.Fair));
        public ICommand CouplingPoorCommand => new Command(() => SelectCoupling(CouplingOption.Poor));

        /// <summary>
        /// Setters go through SetInput, so assigning the same text raises nothing and leaves
        /// InputsHaveChanged as it was.
        /// </summary>
        public string HorizontalOriginEntryText { get => _horizontalOrigin; set => SetInput(ref _horizontalOrigin, value); }
        public string HorizontalDestinationEntryText { get => _horizontalDestination; set => SetInput(ref _horizontalDestination, value); }
        public string VerticalOriginEntryText { get => _verticalOrigin; set => SetInput(ref _verticalOrigin, value); }
        public string VerticalDestinationEntryText { get => _verticalDestination; set => SetInput(ref _verticalDestination, value); }
        public string RotationOriginEntryText { get => _rotationOrigin; set => SetInput(ref _rotationOrigin, value); }
        public string RotationDestinationEntryText { get => _rotationDestination; set => SetInput(ref _rotationDestination, value); }
        public string LiftsPerMinuteEntryText { get => _liftsPerMinute; set => SetInput(ref _liftsPerMinute, value); }
        public string ObjectWeightEntryText { get => _objectWeight; set => SetInput(ref _objectWeight, value); }

        /// <summary>
        /// These depend only on _duration and _coupling and raise no notification themselves; a
        /// pick refreshes them by raising PropertyChanged with an empty name, which bindings read
        /// as every property changed.
        /// </summary>
        public Color DurationShortButtonColor => _duration == DurationOption.Short ? _selectedBackground : _deselectedBackground;
        public Color DurationShortTextColor => _duration == DurationOption.Short ? _selectedText : _deselectedText;
        public Color DurationMediumButtonColor => _duration == DurationOption.Medium ? _selectedBackground : _deselectedBackground;
        public Color DurationMediumTextColor => _duration == DurationOption.Medium ? _selectedText : _deselectedText;
        public Color DurationLongButtonColor => _duration == DurationOption.Long ? _selectedBackground : _deselectedBackground;
        public Color DurationLongTextColor => _duration == DurationOption.Long ? _selectedText : _deselectedText;
        public Color CouplingGoodButtonColor => _coupling == CouplingOption.Good ? _selectedBackground : _deselectedBackground;
        public Color CouplingGoodTextColor => _coupling == CouplingOption.Good ? _selectedText : _deselectedText;
        public Color CouplingFairButtonColor => _coupling == CouplingOption.Fair ? _selectedBackground : _deselectedBackground;
        public Color CouplingFairTextColor => _coupling == CouplingOption.Fair ? _selectedText : _deselectedText;
        public Color CouplingPoorButtonColor => _coupling == CouplingOption.Poor ? _selectedBackground : _deselectedBackground;
        public Color CouplingPoorTextColor => _coupling == CouplingOption.Poor ? _selectedText : _deselectedText;

        /// <summary>
        /// Shows the enabled colour once every entry is filled and a duration and coupling are
        /// picked; Calculate still runs either way and names what is missing.
        /// </summary>
        public Color CalculateButtonColor =>
            GetEntryFieldKeyValuePairCollection().All(entry => !string.IsNullOrEmpty(entry.Value)) ? _enabledCalculateBackground : _disabledCalculateBackground;

        /// <summary>
        /// Reads theme colours from Application.Current.Resources, so the application must exist
        /// before this view model is built.
        /// </summary>
        public NewLiftViewModel(IEntryValidator entryValidator, ILiftValidator liftValidator, ILimitationsValidator limitationsValidator,
            INioshCalculation nioshCalculation, IUnitConverter unitConverter, ILiftService liftService, ILiftSaver liftSaver,
            ISavedPreferences savedPreferences, IMapper mapper)
        {
            _entryValidator = entryValidator;
            _liftValidator = liftValidator;
            _limitationsValidator = limitationsValidator;
            _nioshCalculation = nioshCalculation;
            _unitConverter = unitConverter;
            _liftService = liftService;
            _liftSaver = liftSaver;
            _savedPreferences = savedPreferences;
            _mapper = mapper;

            // The same theme keys as the unit buttons on the settings page.
            _selectedBackground = ThemeColor("SelectedButtonBackground");
            _deselectedBackground = ThemeColor("DeselectedButtonBackground");
            _selectedText = ThemeColor("SelectedButtonText");
            _deselectedText = ThemeColor("DeselectedButtonText");
            _enabledCalculateBackground = ThemeColor("EnabledCalculateButtonBackground");
            _disabledCalculateBackground = ThemeColor("DisabledCalculateButtonBackground");
            Title = "New Lift";
        }

        /// <summary>
        /// A missing key gives Color.Default rather than throwing; a value that is not a Color
        /// makes the cast throw.
        /// </summary>
        private static Color ThemeColor(string key) =>
            Application.Current.Resources.TryGetValue(key, out var color) ? (Color)color : Color.Default;

        /// <summary>
        /// The property name is passed on explicitly, since SetProperty's own caller name would
        /// otherwise be SetInput. CalculateButtonColor depends on every entry, so it is re-raised
        /// after each real change.
        /// </summary>
        private void SetInput(ref string field, string value, [CallerMemberName] string propertyName = "")
        {
            if (SetProperty(ref field, value, propertyName))
            {
                InputPropertyChanged(true);
                OnPropertyChanged(nameof(CalculateButtonColor));
            }
        }

        /// <summary>
        /// Unlike the entry setters, choosing the option already chosen still sets the changed flag
        /// and refreshes every binding.
        /// </summary>
        private void SelectDuration(DurationOption duration)
        {
            _duration = duration;
            InputPropertyChanged(true);
            OnPropertyChanged(string.Empty);
        }

        private void SelectCoupling(CouplingOption coupling)
        {
            _coupling = coupling;
            InputPropertyChanged(true);
            OnPropertyChanged(string.Empty);
        }

        public void InputPropertyChanged(bool inputsChanged)
        {
            InputsHaveChanged = inputsChanged;
        }

        /// <summary>
        /// Duration and coupling are empty while none is picked, so the entry validator reports
        /// them as not selected.
        /// </summary>
        public Collection<KeyValuePair<string, string>> GetEntryFieldKeyValuePairCollection()
        {
            // Ten pairs in form order, keyed by EntryNameConstants. Example: all eight entries
            // filled but no coupling picked gives Coupling an empty value, so CalculateButtonColor
            // stays disabled.
            return new Collection<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>(EntryNameConstants.HorizontalOrigin, HorizontalOriginEntryText),
                new KeyValuePair<string, string>(EntryNameConstants.HorizontalDestination, HorizontalDestinationEntryText),
                new KeyValuePair<string, string>(EntryNameConstants.VerticalOrigin, VerticalOriginEntryText),
                new KeyValuePair<string, string>(EntryNameConstants.VerticalDestination, VerticalDestinationEntryText),
                new KeyValuePair<string, string>(EntryNameConstants.RotationOrigin, RotationOriginEntryText),
                new KeyValuePair<string, string>(EntryNameConstants.RotationDestination, RotationDestinationEntryText),
                new KeyValuePair<string, string>(EntryNameConstants.LiftsPerMinute, LiftsPerMinuteEntryText),
                new KeyValuePair<string, string>(EntryNameConstants.ObjectWeight, ObjectWeightEntryText),
                new KeyValuePair<string, string>(EntryNameConstants.Duration, _duration == DurationOption.None ? string.Empty : _duration.ToString()),
                new KeyValuePair<string, string>(EntryNameConstants.Coupling, _coupling == CouplingOption.None ? string.Empty : _coupling.ToString())
            };
        }

        /// <summary>
        /// Writes the entries onto LiftItem, keeping its id, name, notes, photo and date, and
        /// returns it. The entries must have passed the entry validator.
        /// </summary>
        public LiftDto PopulateLiftItemWithInputs()
        {
            // double.Parse uses the current culture and throws on text it cannot read, so this
            // must only run after the entry validator has approved the same text.
            LiftItem.HorizontalOrigin = double.Parse(HorizontalOriginEntryText);
            LiftItem.HorizontalDestination = double.Parse(HorizontalDestinationEntryText);
            LiftItem.VerticalOrigin = double.Parse(VerticalOriginEntryText);
            LiftItem.VerticalDestination = double.Parse(VerticalDestinationEntryText);
            LiftItem.RotationOrigin = double.Parse(RotationOriginEntryText);
            LiftItem.RotationDestination = double.Parse(RotationDestinationEntryText);
            LiftItem.LiftsPerMinute = double.Parse(LiftsPerMinuteEntryText);
            LiftItem.ObjectWeight = double.Parse(ObjectWeightEntryText);
            (LiftItem.Duration ??= new DurationDto()).DurationEntry = _duration;
            (LiftItem.Coupling ??= new CouplingDto()).CouplingEntry = _coupling;
            // IsMetric comes from the current setting, not from the lift as it was loaded;
            // LoadLiftAsync has already converted stored values to match it.
            LiftItem.IsMetric = _savedPreferences.GetMetricUnitPreferenceValue();
            return LiftItem;
        }

        /// <summary>
        /// Returns the message that stops the calculation, or an empty string.
        /// </summary>
        private string ValidateInputs()
        {
            // Raw text is checked first; only when it passes is LiftItem overwritten, so a
            // rejected entry leaves LiftItem as it was.
            var message = _entryValidator.AreEntriesValid(GetEntryFieldKeyValuePairCollection());
            if (!string.IsNullOrEmpty(message))
            {
                return message;
            }

            var lift = PopulateLiftItemWithInputs();
            // A limitations warning wins; a lift validator failure is reported only when no
            // warning came back, and then always with the object-weight message.
            message = _limitationsValidator.GetWarningMessage(lift);
            if (string.IsNullOrEmpty(message) && !_liftValidator.IsItValid(lift))
            {
                message = SystemMessages.ObjectWeightMissing;
            }

            return message;
        }

        private async Task ExecuteCalculateCommandAsync()
        {
            var message = ValidateInputs();
            if (!string.IsNullOrEmpty(message))
            {
                DisplayDialog(message);
                return;
            }

            // The unit system follows LiftItem.IsMetric, which ValidateInputs has just refreshed.
            var results = LiftItem.IsMetric ? _nioshCalculation.MetricCalculate(LiftItem) : _nioshCalculation.EnglishCalculate(LiftItem);
            results.Name = LiftItem.Name;
            if (Device.Idiom == TargetIdiom.Tablet)
            {
                // MessagingCenter delivers this only to subscribers registered for sender type
                // NewLiftViewModel, the message "Calculate" and argument type LiftTabletDto.
                MessagingCenter.Send(this, "Calculate", new LiftTabletDto { LiftDto = LiftItem, LiftResultsDto = results });
                return;
            }

            var liftResultsPage = new LiftResultsPage();
            // Each calculation builds a new results page; it gets this view model as the form and
            // null in place of a tablet view.
            liftResultsPage.ViewModel.SetupLiftResultsViewModel(Navigation, results, LiftItem, this, null);
            await Navigation.PushAsync(liftResultsPage);
        }

        /// <summary>
        /// Changed inputs are offered for saving first, under a name asked for when the lift has
        /// none; then the form is cleared, unless the name was cancelled.
        /// </summary>
        private async Task ExecuteNewLiftCommandAsync()
        {
            // When nothing changed, or the user answers No, nothing is saved but the form is still
            // cleared.
            if (InputsHaveChanged && await Application.Current.MainPage.DisplayAlert("Save Lift",
                    "Lift inputs have changed. Do you want to save?", "Yes", "No"))
            {
                // Validation also writes the inputs onto LiftItem, which is what gets saved; an
                // invalid form shows its message and is left as it is.
                var message = ValidateInputs();
                if (!string.IsNullOrEmpty(message))
                {
                    DisplayDialog(message);
                    return;
                }

                if (string.IsNullOrWhiteSpace(LiftItem.Name))
                {
                    LiftItem.Name = await new InputDialog().InputBox(Navigation);
                }

                // A cancelled name keeps the unsaved inputs on the form.
                if (LiftItem.Name == null)
                {
                    return;
                }

                // A lift that already has a saved date keeps it; only the first save stamps one.
                if (string.IsNullOrEmpty(LiftItem.SavedDate))
                {
                    new Utility.DateUtility().AttachDateToLift(LiftItem);
                }

                // Awaited before the reset, because ResetLiftInputs replaces LiftItem with a new
                // object.
                await _liftSaver.Save(LiftItem);
            }

            ResetLiftInputs();
        }

        /// <summary>
        /// Clears the form for a new lift; on tablets the results beside it are cleared too.
        /// </summary>
        public void ResetLiftInputs()
        {
            // A new object rather than cleared fields, so a lift already passed to the results
            // page or saved is not altered.
            LiftItem = new LiftDto();
            // Passing null empties every entry and pick and clears InputsHaveChanged.
            SetInputs(null);
            Title = "New Lift";
            if (Device.Idiom == TargetIdiom.Tablet)
            {
                // Sent with sender type NewLiftViewModel and no argument, so subscribers must
                // register for exactly that.
                MessagingCenter.Send(this, "Clear");
            }
        }

        /// <summary>
        /// Loads a stored lift into the form, converted when it was saved in the other units; an
        /// id of 0 or less starts a new lift.
        /// </summary>
        public async Task LoadLiftAsync(int liftId)
        {
            if (liftId <= 0)
            {
                ResetLiftInputs();
                return;
            }

            // AutoMapper builds a new LiftDto, so form edits do not touch the object the service
            // returned.
            var lift = _mapper.Map<LiftDto>(await _liftService.GetById(liftId));
            var isMetric = _savedPreferences.GetMetricUnitPreferenceValue();
            // Example: a lift stored in English units and opened while the setting is metric is
            // converted from English to metric and marked metric. Only the horizontal, vertical
            // and weight values are copied back; rotation, lifts per minute, duration and coupling
            // stay as stored.
            if (lift.IsMetric != isMetric)
            {
                var converted = isMetric ? _unitConverter.ConvertEnglishToMetric(lift) : _unitConverter.ConvertMetricToEnglish(lift);
                lift.HorizontalOrigin = converted.HorizontalOrigin;
                lift.HorizontalDestination = converted.HorizontalDestination;
                lift.VerticalOrigin = converted.VerticalOrigin;
                lift.VerticalDestination = converted.VerticalDestination;
                lift.ObjectWeight = converted.ObjectWeight;
                lift.IsMetric = isMetric;
            }

            LiftItem = lift;
            SetInputs(lift);
            Title = lift.Name;
        }

        private void SetInputs(LiftDto lift)
        {
            // Fills the backing fields, not the properties, so SetInput does not run. Numbers show
            // at most two decimals: 40 gives "40" and 1.234 gives "1.23".
            string Text(Func<LiftDto, double> value) => lift == null ? string.Empty : value(lift).ToString("0.##");
            _horizontalOrigin = Text(l => l.HorizontalOrigin);
            _horizontalDestination = Text(l => l.HorizontalDestination);
            _verticalOrigin = Text(l => l.VerticalOrigin);
            _verticalDestination = Text(l => l.VerticalDestination);
            _rotationOrigin = Text(l => l.RotationOrigin);
            _rotationDestination = Text(l => l.RotationDestination);
            _liftsPerMinute = Text(l => l.LiftsPerMinute);
            _objectWeight = Text(l => l.ObjectWeight);
            // A lift without a duration or coupling object shows nothing picked.
            _duration = lift?.Duration?.DurationEntry ?? DurationOption.None;
            _coupling = lift?.Coupling?.CouplingEntry ?? CouplingOption.None;
            InputPropertyChanged(false);
            // An empty name refreshes every binding, since the fields above changed without
            // notification.
            OnPropertyChanged(string.Empty);
        }

        /// <summary>
        /// The input labels are in the order of the measurement guides, so a label's text picks
        /// its guide page.
        /// </summary>
        private void ExecuteLabelTouchedCommand(object sender)
        {
            // The sender must be a Label whose text starts with one of these names, which are in
            // the same order as GuideConstants.Guides; for example, "Vertical Origin" gives index
            // 1 and opens Guides[1].
            var labelNames = new[] { "Horizontal", "Vertical", "Rotation", "Lifts", "Duration", "Coupling", "Object Weight" };
            var index = Array.FindIndex(labelNames, name => ((Label)sender).Text.StartsWith(name));
            var guideViewModel = new MeasurementGuidePageViewModel();
            guideViewModel.SetupMeasurementGuidePageViewModel(Navigation);
            guideViewModel.ShowPageSelected(GuideConstants.Guides[index]);
        }

        public void DisplayDialog(string message)
        {
            // Not awaited, so the caller carries on at once and this method returns before the
            // alert is dismissed.
            Application.Current.MainPage.DisplayAlert("Alert", message, "OK");
        }
    }
}
