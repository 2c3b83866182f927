/*
 * Backs a form with a CHR and a minute count, whose validity can also be forced from outside
 * through SetIsValid.
 */
namespace TelleBex.XamarinApp.ViewFormModels
{
    public class ChrAndTrainingAndGuidanceFormModel : Core.ChrAndTimeAndTrainingBaseViewFormModel
    {
        private bool _showDateAndTimeSelection;
        public bool ShowDateAndTimeSelection
        {
            get
            {
                return _showDateAndTimeSelection;
            }
            set
            {
                _showDateAndTimeSelection = value;
                OnPropertyChanged(nameof(ShowDateAndTimeSelection));
                OnPropertyChanged(nameof(IsValid));
            }
        }

        private bool _isValid = false;

        private int? _timeInMinutes;
        public string TimeInMinutes
        {
            get
            {
                if (_timeInMinutes.HasValue) return _timeInMinutes.ToString();
                return string.Empty;
            }
            set
            {
                if (string.IsNullOrEmpty(value)) _timeInMinutes = null;
                else _timeInMinutes = double.TryParse(value, out var number) ? (int)number : (int?)null;
                OnPropertyChanged(nameof(TimeInMinutes));
                OnPropertyChanged(nameof(IsValid));
            }
        }

        /// <summary>
        /// A non-empty CHR or a true flag from SetIsValid suffices; TimeInMinutes plays no part,
        /// though its setter re-raises IsValid.
        /// </summary>
        public bool IsValid => !string.IsNullOrEmpty(CHR) || _isValid;

        /// <summary>
        /// Raises no change notification, so bindings see the new result only when another setter
        /// next re-raises IsValid.
        /// </summary>
        public void SetIsValid(bool isValid)
        {
            _isValid = isValid;
        }
    }
}
