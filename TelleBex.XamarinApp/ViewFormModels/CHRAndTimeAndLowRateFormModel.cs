/*
 * Holds a form's duration and a low-rate flag alongside the CHR value from
 * ChrAndTimeAndTrainingBaseViewFormModel, announcing each change and IsValid through
 * OnPropertyChanged.
 */
using TelleBex.XamarinApp.ViewFormModels.Core;
using System;

namespace TelleBex.XamarinApp.ViewFormModels
{
    public class CHRAndTimeAndLowRateFormModel : ChrAndTimeAndTrainingBaseViewFormModel
    {
        private bool _showDateAndTimeSelection;
        private int? _timeInMinutes;
        private bool _lowRate;
        public bool ShowDateAndTimeSelection
        {
            get => _showDateAndTimeSelection;
            set { _showDateAndTimeSelection = value; OnPropertyChanged(nameof(ShowDateAndTimeSelection)); OnPropertyChanged(nameof(IsValid)); }
        }
        
        public string TimeInMinutes
        {
            get
            {
                if (_timeInMinutes.HasValue)
                {
                    // Returns the stored int as text, dropping leading zeros and fractions that
                    // were typed in.
                    return _timeInMinutes.ToString();
                }
                return string.Empty;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    _timeInMinutes = null;
                }
                else
                {
                    // Current-culture parse with truncation: "45.5" gives 45; unparsable text
                    // leaves the time null, which fails IsValid.
                    _timeInMinutes = double.TryParse(value, out var scannedNumber) ? (int)scannedNumber : (int?)null;
                }
                OnPropertyChanged(nameof(TimeInMinutes));
                OnPropertyChanged(nameof(IsValid));
            }
        }
        
        public bool LowRate
        {
            get => _lowRate;
            set { 
                _lowRate = value; 
                OnPropertyChanged(nameof(LowRate));
                OnPropertyChanged(nameof(IsValid));
            }
        }
        /// <summary>
        /// Requires only CHR and a duration; LowRate may be either value.
        /// </summary>
        public bool IsValid => 
            !string.IsNullOrEmpty(CHR) 
            && !string.IsNullOrEmpty(TimeInMinutes);
    }
}
