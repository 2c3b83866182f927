/*
 * Holds a form's duration and two flags on top of the CHR value from
 * ChrAndTimeAndTrainingBaseViewFormModel, raising OnPropertyChanged for each change along with
 * IsValid. The duration is typed as text and stored as a nullable int.
 */
using TelleBex.XamarinApp.ViewFormModels.Core;
using System;

namespace TelleBex.XamarinApp.ViewFormModels
{
    public class CHRAndTimeAndIllnessReplacerAndLowRateFormModel : ChrAndTimeAndTrainingBaseViewFormModel
    {
        private bool _showDateAndTimeSelection;
        private int? _timeInMinutes;
        private bool _lowRate;
        private bool _illnessReplacer;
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
                    // Reads back the stored int, so a leading zero or a fraction typed in is gone.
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
                    // Current-culture parse, then truncation toward zero: "8.99" gives 8 and
                    // "-0.4" gives 0. Unparsable text leaves it null and IsValid false.
                    _timeInMinutes = double.TryParse(value, out var scannedNumber) ? (int)scannedNumber : (int?)null;
                }
                OnPropertyChanged(nameof(TimeInMinutes));
                OnPropertyChanged(nameof(IsValid));
            }
        }
        
        public bool IllnessReplacer
        {
            get => _illnessReplacer;
            set { 
                _illnessReplacer = value; 
                OnPropertyChanged(nameof(IllnessReplacer));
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
        /// Only CHR and a non-empty duration count; IllnessReplacer and LowRate may take either
        /// value.
        /// </summary>
        public bool IsValid => 
            !string.IsNullOrEmpty(CHR) 
            && !string.IsNullOrEmpty(TimeInMinutes);
    }
}
