/*
 * Holds a form's duration and one flag on top of the CHR value from
 * ChrAndTimeAndTrainingBaseViewFormModel, raising OnPropertyChanged and re-announcing IsValid on
 * each set. The duration is typed as text and kept as a nullable int.
 */
using TelleBex.XamarinApp.ViewFormModels.Core;
using System;

namespace TelleBex.XamarinApp.ViewFormModels
{
    public class CHRAndTimeAndIllnessReplacerFormModel : ChrAndTimeAndTrainingBaseViewFormModel
    {
        private bool _showDateAndTimeSelection;
        private int? _timeInMinutes;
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
                    // Reads back the stored int, so "015" shows as "15" and a null value as empty.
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
                    // Current-culture parse followed by truncation: "7.8" becomes 7. Text that
                    // does not parse clears it.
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

        /// <summary>
        /// CHR comes from the base class; the flag does not affect the result, and any parsed
        /// duration, even "0", passes.
        /// </summary>
        public bool IsValid => 
            !string.IsNullOrEmpty(CHR) 
            && !string.IsNullOrEmpty(TimeInMinutes);
    }
}
