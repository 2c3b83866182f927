/*
 * Sends a "5WorkAtHome" record built from the inherited CHR, time, remarks and internal-remark
 * fields, then shows a success or error message and returns to the root list page.
 */
using TelleBex.XamarinApp.Core;
using TelleBex.XamarinApp.ViewFormModels;
using System;
using TelleBex.XamarinApp.Views;

namespace TelleBex.XamarinApp.ViewModels.Forms
{
    public class CorrectionsViewModel :CHRAndTimeAndIllnessReplacerAndRemarksFormModel
    {

        /// <summary>
        /// A new RelayCommand is created on each read of the property; each execution sends a
        /// record with its own GUID.
        /// </summary>
        public RelayCommand SendCommand { get => new RelayCommand(async () =>
        {
            MasterBindingContext.IsLoading = true;
            // IllnessReplacement is fixed to false here even though the base model carries an
            // illness-replacer field, and this class does not switch on date and time selection.
            var data = new TelleBex.Base.Models.SendData
            {
                UID = Guid.NewGuid().ToString(),
                FunctionType = "5WorkAtHome",
                InfoType = TelleBex.Base.Models.InfoTypes.Auto,
                Approved = false,
                CHR = CHR,
                FuelVolumen = 0,
                FullTank = false,
                IllnessReplacement = false,
                Message = Remarks,
                InternalRemark = InternalRemark,
                NumberOfSamples = 0,
                Rate = 1,
                Time = Convert.ToDouble(TimeInMinutes),
                TimeStamp = DateAndTime,
                TorvivioMessage = "Rettelser, CHR:" + CHR + ", Tid:" + TimeInMinutes +"min ," + Remarks
            };

            if (await SendBelnebexInfoByInfoType(data))  MasterBindingContext.SetMessage("Rettelser er sendt");
            else  MasterBindingContext.SetMessage("Der skete en fejl i forbindelse med afsendelse af Rettelser", false);
            MasterBindingContext.IsLoading = false;

            MasterPage.GoTo(new RootListPage(), true, false, true);

        }); }

    }
}
