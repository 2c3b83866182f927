/*
 * Sends miscellaneous herd work for invoicing as BELNEBEXDayInfo with function type "1Other".
 * SendCommand sets IsLoading, builds SendData from CHR, minutes, DateAndTime, the illness-replacer
 * flag, Remarks and InternalRemark, awaits SendBelnebexInfoByInfoType, reports success or failure
 * through SetMessage, clears IsLoading and returns to RootListPage.
 */
using TelleBex.Base.Models;
using TelleBex.XamarinApp.Core;
using TelleBex.XamarinApp.ViewFormModels;
using TelleBex.XamarinApp.Views;
using System;

namespace TelleBex.XamarinApp.ViewModels.Forms
{
    public class MiscellaneousOnCHRToInvoicingViewModel : CHRAndTimeAndIllnessReplacerAndRemarksFormModel
    {
        /// <summary>
        /// Expression-bodied, so each read creates a new RelayCommand around the same steps.
        /// </summary>
        public RelayCommand SendCommand => new RelayCommand(async () =>
        {
            MasterBindingContext.IsLoading = true;
            var data = new SendData()
            {
                UID = Guid.NewGuid().ToString(),
                FunctionType = "1Other",
                Approved = false,
                CHR = CHR,
                FuelVolumen = 0,
                FullTank = false,
                IllnessReplacement = IllnessReplacer,
                InfoType = InfoTypes.BELNEBEXDayInfo,
                Message = Remarks,
                InternalRemark = InternalRemark,
                NumberOfSamples = 0,
                Rate = 1,
                Time = Convert.ToDouble(TimeInMinutes),
                TimeStamp = DateAndTime,
                TorvivioMessage = $"Diverse på CHR til fakturering, CHR:{CHR}, Tid:{TimeInMinutes}min ,{Remarks}"
            };
            // IllnessReplacement follows IllnessReplacer and Rate is 1. Whatever the bool result,
            // IsLoading is cleared and RootListPage is opened afterward.
            if (await SendBelnebexInfoByInfoType(data))
            {
                MasterBindingContext.SetMessage($"Diverse på CHR til fakturering er sendt", true);
            }
            else
            {
                MasterBindingContext.SetMessage($"Der skete en fejl i forbindelse med afsendelse af Diverse på CHR til fakturering", false);
            }
            MasterBindingContext.IsLoading = false;
            MasterPage.GoTo(new RootListPage(), true);
        });
    }
}
