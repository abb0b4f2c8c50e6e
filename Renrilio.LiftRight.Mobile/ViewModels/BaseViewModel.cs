/*
 * Property setters route through SetProperty, which compares values with the type's default
 * equality, stores the new value and raises PropertyChanged under the calling property's name; an
 * equal value raises nothing.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Renrilio.LiftRight.Mobile.ViewModels
{
    /// <summary>
    /// Title and busy flag shared by every view model, with change notification for bindings.
    /// </summary>
    public class BaseViewModel : INotifyPropertyChanged
    {
        private bool _isBusy;
        private string _title = string.Empty;

        public bool IsBusy
        {
            get => _isBusy;
            set => SetProperty(ref _isBusy, value);
        }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Returns true only on a real change, so callers can chain extra notifications; a helper
        /// that calls it must pass the property name on, or the helper's own name is used.
        /// </summary>
        protected bool SetProperty<T>(ref T backingStore, T value, [CallerMemberName] string propertyName = "")
        {
            if (EqualityComparer<T>.Default.Equals(backingStore, value))
            {
                return false;
            }

            backingStore = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
