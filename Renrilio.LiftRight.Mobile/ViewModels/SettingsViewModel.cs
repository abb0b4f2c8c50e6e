/*
 * Drives the settings page. The unit choice appears as two buttons whose background and text
 * colours swap, and there is a photo-save switch. The constructor reads four colours from the
 * application resources once and must do so before the buttons are initialised from the stored
 * unit preference. Each unit command recolours both buttons and writes the preference. The photo
 * switch's setter saves on every assignment, but start-up writes its backing field directly so
 * that loading does not save the value back.
 */
using System.Resources;
using Renrilio.LiftRight.Core.Interfaces;
using Xamarin.Forms;

namespace Renrilio.LiftRight.Mobile.ViewModels
{
    internal class SettingsViewModel : BaseViewModel
    {
        public Command EnglishUnitsCommand { get; set; }
        public Command MetricUnitsCommand { get; set; }
        public bool PhotoSaveToggle
        {
            get => _photoSaveToggle;
            set
            {
                _photoSaveToggle = value;
                OnPropertyChanged(nameof(PhotoSaveToggle));
                // This saves even when the value is unchanged, because there is no equality check.
                _savedPreferences.SetPhotoSavePreferenceValue(_photoSaveToggle);
            }
        }

        public Color PhotoSaveToggleOnColor
        {
            get => _photoSaveToggleOnColor;
            set
            {
                _photoSaveToggleOnColor = value;
                OnPropertyChanged(nameof(PhotoSaveToggleOnColor));
            }
        }

        public Color EnglishButtonColor
        {
            get => _englishButtonColor;
            set
            {
                _englishButtonColor = value;
                OnPropertyChanged(nameof(EnglishButtonColor));
            }
        }

        public Color MetricButtonColor
        {
            get => _metricButtonColor;
            set 
            { 
                _metricButtonColor = value;
                OnPropertyChanged(nameof(MetricButtonColor));
            }
        }

        public Color EnglishTextColor
        {
            get => _englishTextColor;
            set 
            { 
                _englishTextColor = value;
                OnPropertyChanged(nameof(EnglishTextColor));
            }
        }

        public Color MetricTextColor
        {
            get => _metricTextColor;
            set 
            { 
                _metricTextColor = value;
                OnPropertyChanged(nameof(MetricTextColor));
            }
        }
        private readonly ISavedPreferences _savedPreferences;
        private readonly Color _buttonSelectBackgroundColor;
        private readonly Color _buttonDeSelectBackgroundColor;
        private readonly Color _buttonSelectTextColor;
        private readonly Color _buttonDeselectTextColor;

        private bool _photoSaveToggle;
        private Color _photoSaveToggleOnColor;
        private Color _englishButtonColor;
        private Color _metricButtonColor;
        private Color _englishTextColor;
        private Color _metricTextColor;

        public SettingsViewModel(ISavedPreferences savedPreferences)
        {
            _savedPreferences = savedPreferences;
            Title = "Settings";

            EnglishUnitsCommand = new Command(() => ExecuteEnglishUnitsCommand());
            MetricUnitsCommand = new Command(() => ExecuteMetricUnitsCommand());

            // A missing resource key leaves the out value null, which the checks below turn into
            // the default Color.
            Application.Current.Resources.TryGetValue("SelectedButtonBackground", out var buttonSelectBackgroundColor);
            Application.Current.Resources.TryGetValue("DeselectedButtonBackground", out var buttonDeSelectBackgroundColor);
            Application.Current.Resources.TryGetValue("SelectedButtonText", out var buttonSelectTextColor);
            Application.Current.Resources.TryGetValue("DeselectedButtonText", out var buttonDeselectTextColor);

            // Unboxing null into Color would throw, so each field keeps its default when its key
            // is absent; a resource that is not a Color still throws InvalidCastException.
            if (buttonSelectBackgroundColor != null)
            {
                _buttonSelectBackgroundColor = (Color) buttonSelectBackgroundColor;
            }
            if (buttonDeSelectBackgroundColor != null)
            {
                _buttonDeSelectBackgroundColor = (Color)buttonDeSelectBackgroundColor;
            }
            if (buttonSelectTextColor != null)
            {
                _buttonSelectTextColor = (Color)buttonSelectTextColor;
            }
            if (buttonDeselectTextColor != null)
            {
                _buttonDeselectTextColor = (Color)buttonDeselectTextColor;
            }
            
            InitializeUnitButtons();
            InitializePhotoSwitch();
        }

        private void InitializeUnitButtons()
        {
            // The switch's on colour reuses the selected-button background.
            PhotoSaveToggleOnColor = _buttonSelectBackgroundColor;
            // The preference defaults to false, so English shows as selected on first run.
            if (_savedPreferences.GetMetricUnitPreferenceValue())
            {
                MetricButtonColor = _buttonSelectBackgroundColor;
                MetricTextColor = _buttonSelectTextColor;
                EnglishButtonColor = _buttonDeSelectBackgroundColor;
                EnglishTextColor = _buttonDeselectTextColor;
            }
            else
            {
                EnglishButtonColor = _buttonSelectBackgroundColor;
                EnglishTextColor = _buttonSelectTextColor;
                MetricButtonColor = _buttonDeSelectBackgroundColor;
                MetricTextColor = _buttonDeselectTextColor;
            }
        }

        private void InitializePhotoSwitch()
        {
            // Setting the field skips both the preference write and the change notification; this
            // happens in the constructor, so bindings read the loaded value.
            _photoSaveToggle = _savedPreferences.GetPhotoSavePreferenceValue();
        }

        private void ExecuteEnglishUnitsCommand()
        {
            EnglishButtonColor = _buttonSelectBackgroundColor;
            EnglishTextColor = _buttonSelectTextColor;
            MetricButtonColor = _buttonDeSelectBackgroundColor;
            MetricTextColor = _buttonDeselectTextColor;
            
            // The preference is written on every tap, even when English is already selected.
            _savedPreferences.SetMetricUnitPreferenceValue(false);
        }
        
        private void ExecuteMetricUnitsCommand()
        {
            MetricButtonColor = _buttonSelectBackgroundColor;
            MetricTextColor = _buttonSelectTextColor;
            EnglishButtonColor = _buttonDeSelectBackgroundColor;
            EnglishTextColor = _buttonDeselectTextColor;
            
            // This mirrors the English command, with the roles swapped and true stored.
            _savedPreferences.SetMetricUnitPreferenceValue(true);
        }
    }
}
