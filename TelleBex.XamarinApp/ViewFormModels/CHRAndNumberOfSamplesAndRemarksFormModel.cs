/*
 * Holds a form's sample count and two remark texts on top of the CHR value inherited from
 * ChrAndTimeAndTrainingBaseViewFormModel, raising OnPropertyChanged on each set. The count is
 * typed as text and kept as a nullable int, and IsValid asks only for a CHR and a count.
 */
using TelleBex.XamarinApp.ViewFormModels.Core;
using System;

namespace TelleBex.XamarinApp.ViewFormModels
{
    public class CHRAndNumberOfSamplesAndRemarksFormModel : ChrAndTimeAndTrainingBaseViewFormModel
    {
        
        private bool _showDateAndTimeSelection;
        private string _remarks = "";
        private string _internalRemark;
        private int? _numberOfSamples;
        public bool ShowDateAndTimeSelection
        {
            get => _showDateAndTimeSelection;
            set { _showDateAndTimeSelection = value; OnPropertyChanged(nameof(ShowDateAndTimeSelection)); OnPropertyChanged(nameof(IsValid)); }
        }
        
        public string NumberOfSamples
        {
            get
            {
                // Formatting the stored int means "05" typed in reads back as "5", and a null
                // count reads as empty.
                if (_numberOfSamples.HasValue)
                {
                    return _numberOfSamples.ToString();
                }
                return string.Empty;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    _numberOfSamples = null;
                }
                else
                {
                    // Parsed with the current culture and then truncated, so "3.7" gives 3.
                    // Non-numeric text clears the count.
                    _numberOfSamples = double.TryParse(value, out var scannedNumber) ? (int)scannedNumber : (int?)null;
                }
                OnPropertyChanged(nameof(NumberOfSamples));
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
        /// <summary>
        /// Unlike Remarks it starts as null, and its setter does not re-announce IsValid.
        /// </summary>
        public string InternalRemark
        {
            get => _internalRemark;
            set
            {
                _internalRemark = value; OnPropertyChanged(nameof(InternalRemark));
            }
        }

        /// <summary>
        /// CHR comes from the base class. Zero or a negative count passes, as only emptiness is
        /// checked, and neither remark text is required.
        /// </summary>
        public bool IsValid => 
            !string.IsNullOrEmpty(CHR) 
            && !string.IsNullOrEmpty(NumberOfSamples);
    }
}
