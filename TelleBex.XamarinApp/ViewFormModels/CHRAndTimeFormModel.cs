/*
 * Backs a form with a CHR taken from the base class, a minute count and a whole-trip switch, where
 * a whole trip needs no minute count. Validation and the error message read the same fields, and
 * each setter re-raises every property that depends on what it changed. _hasEditedTime keeps the
 * error hidden until the user has entered a time once.
 */
namespace TelleBex.XamarinApp.ViewFormModels
{
    public class CHRAndTimeFormModel : Core.ChrAndTimeAndTrainingBaseViewFormModel
    {
        public bool ShowTimeInMinutes
        {
            get
            {
                return !_isWholeTrip;
            }
        }

        public bool ShowTimeError
        {
            get 
            {
                // True only after a TimeInMinutes set, while not a whole trip, and when minutes
                // are missing or below 1; null counts as 0, so clearing the field or entering "0"
                // shows the error.
                if (_hasEditedTime && ShowTimeInMinutes && (_timeInMinutes ?? 0) < 1)
                {
                    return true;
                }
                return false;
            }
        }

        public string TimeErrorText
        {
            get
            {
                if (!ShowTimeError)
                {
                    return string.Empty;
                }

                return "Tidsangivelsen skal være mindst 1 minut.";
            }
        }

        public void SetIsValid(bool isValid)
        {
            _isValid = isValid;
        }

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
                // Set before parsing, so even an empty or unparseable entry marks the time as
                // edited.
                _hasEditedTime = true;
                if (string.IsNullOrEmpty(value))
                    _timeInMinutes = null;
                else
                {
                    // int.TryParse accepts only whole numbers, so "2.5" stores null and then fails
                    // validation.
                    if (int.TryParse(value, out int val))
                        _timeInMinutes = val;
                    else
                        _timeInMinutes = null;
                }
                
                OnPropertyChanged(nameof(TimeInMinutes));
                OnPropertyChanged(nameof(IsValid));
                OnPropertyChanged(nameof(ShowTimeError));
                OnPropertyChanged(nameof(TimeErrorText));
            }
        }

        private bool _isWholeTrip = false;
        public bool IsWholeTrip
        {
            get
            {
                return _isWholeTrip;
            }

            set
            {
                // Only a real change raises notifications; switching to a whole trip hides both
                // the minutes field and its error.
                if(_isWholeTrip != value)
                {
                    _isWholeTrip = value;
                    OnPropertyChanged(nameof(IsWholeTrip));
                    OnPropertyChanged(nameof(ShowTimeInMinutes));
                    OnPropertyChanged(nameof(IsValid));
                    OnPropertyChanged(nameof(ShowTimeError));
                    OnPropertyChanged(nameof(TimeErrorText));
                }

            }
        }

        private bool _hasEditedTime = false;

        /// <summary>
        /// A whole trip passes on CHR alone; otherwise minutes must be at least 1, so "0" fails and
        /// "1" passes.
        /// </summary>
        public bool IsValid => 
            ((this.IsWholeTrip == false && _timeInMinutes != null && this._timeInMinutes >= 1) || IsWholeTrip == true) 
            && !string.IsNullOrEmpty(CHR);
        
    }
}
