/*
 * Records the assistant's time, date and remarks as a BELNEBEXDayInfo record with function type
 * "3Meet". SendCommand sets IsLoading, builds SendData with the Assistant value in the CHR field
 * and in TorvivioMessage, awaits SendBelnebexInfoByInfoType, reports the outcome through
 * SetMessage and returns to RootListPage.
 */
using TelleBex.Base.Models;
using TelleBex.XamarinApp.Core;
using TelleBex.XamarinApp.ViewFormModels;
using TelleBex.XamarinApp.Views;
using System;

namespace TelleBex.XamarinApp.ViewModels.Forms
{
    public class BELNEBEXMiscellaneousNewDevelopmentOnAssistantViewModel : AssistantAndTimeAndRemarksFormModel
    {
        public RelayCommand SendCommand => new RelayCommand(async () =>
        {
            MasterBindingContext.IsLoading = true;
            // Each send gets a fresh Guid for UID, so pressing the button twice produces two
            // distinct records. IllnessReplacement stays false and Rate stays 1 here.
            var data = new SendData()
            {
                UID = Guid.NewGuid().ToString(),
                FunctionType = "3Meet",
                Approved = false,
                CHR = Assistant,
                FuelVolumen = 0,
                FullTank = false,
                IllnessReplacement = false,
                InfoType = InfoTypes.BELNEBEXDayInfo,
                Message = Remarks,
                InternalRemark = InternalRemark,
                NumberOfSamples = 0,
                Rate = 1,
                Time = Convert.ToDouble(TimeInMinutes),
                TimeStamp = DateAndTime,
                TorvivioMessage = $"BELNEBEX diverse nyudvikling assistent, CHR:{Assistant}, Tid:{TimeInMinutes}min ,{Remarks}"
            };
            if (await SendBelnebexInfoByInfoType(data))
            {
                MasterBindingContext.SetMessage($"BELNEBEX diverse nyudvikling assisten er sendt", true);
            }
            else
            {
                MasterBindingContext.SetMessage($"Der skete en fejl i forbindelse med afsendelse af BELNEBEX diverse nyudvikling assisten", false);
            }
            // Cleared before navigating, in both outcomes.
            MasterBindingContext.IsLoading = false;
            MasterPage.GoTo(new RootListPage(), true);
        });
    }
}
