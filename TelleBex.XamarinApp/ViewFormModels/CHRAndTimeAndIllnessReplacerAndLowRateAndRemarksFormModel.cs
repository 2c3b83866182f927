/*
 * Holds a form's duration, two flags and two remark texts, added to the CHR value supplied by
 * ChrAndTimeAndTrainingBaseViewFormModel. Each setter stores its value and raises
 * OnPropertyChanged for it and, except InternalRemark's, for IsValid as well. The duration is
 * typed as text and kept as a nullable int. IsValid needs a CHR and a duration; the flags and
 * remarks are optional.
 */
using TelleBex.XamarinApp.ViewFormModels.Core;
using System;

namespace TelleBex.XamarinApp.ViewFormModels
{
    public class CHRAndTimeAndIllnessReplacerAndLowRateAndRemarksFormModel : ChrAndTimeAndTrainingBaseViewFormModel
    {
        
        private bool _showDateAndTimeSelection;
        private string _remarks = "";
        private string _internalRemark;
        private int? _timeInMinutes;
        private bool _illnessReplacer;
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
                    // Reads back the stored int, so "045" typed in shows as "45".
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
                    // Parses with the current culture and truncates toward zero, so "30.9" gives
                    // 30; text that does not parse leaves the time null, which makes IsValid
                    // false.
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
        
        public string Remarks
        {
            get => _remarks;
            set
            {
                _remarks = value;
                OnPropertyChanged(nameof(Remarks));
                OnPropertyChanged(nameof(IsValid));
            }
        }
        public string InternalRemark
        {
            get => _internalRemark;
            set
            {
                _internalRemark = value; OnPropertyChanged(nameof(InternalRemark));
            }
        }

        /// <summary>
        /// Checks text presence only: a time of "0" passes, and neither flag nor either remark
        /// affects the result.
        /// </summary>
        public bool IsValid => 
            !string.IsNullOrEmpty(CHR) 
            && !string.IsNullOrEmpty(TimeInMinutes);
    }
}
