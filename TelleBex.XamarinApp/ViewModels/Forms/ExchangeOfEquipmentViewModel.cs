/*
 * Sends an equipment-exchange record as BELNEBEXDayInfo with function type "4Other", keyed by the
 * Assistant value placed in CHR. SendCommand sets IsLoading, builds SendData including the
 * illness-replacer flag, awaits SendBelnebexInfoByInfoType, reports success or failure via
 * SetMessage, clears IsLoading and navigates to RootListPage.
 */
using TelleBex.Base.Models;
using TelleBex.XamarinApp.Core;
using TelleBex.XamarinApp.ViewFormModels;
using TelleBex.XamarinApp.Views;
using System;

namespace TelleBex.XamarinApp.ViewModels.Forms
{
    public class ExchangeOfEquipmentViewModel : AssistantAndTimeAndIllnessReplacerAndRemarksFormModel
    {
        public RelayCommand SendCommand => new RelayCommand(async () =>
        {
            MasterBindingContext.IsLoading = true;
            // Both Remarks and InternalRemark are sent, but only Remarks goes into TorvivioMessage.
            var data = new SendData()
            {
                UID = Guid.NewGuid().ToString(),
                FunctionType = "4Other",
                Approved = false,
                CHR = Assistant,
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
                TorvivioMessage = $"Udveksling udstyr, CHR:{Assistant}, Tid:{TimeInMinutes}min ,{Remarks}",
            };
            // The record sent here takes IllnessReplacement from the user's IllnessReplacer choice
            // while Rate is fixed at 1; with Assistant "17", 20 minutes and remark "x",
            // TorvivioMessage reads "Udveksling udstyr, CHR:17, Tid:20min ,x".
            if (await SendBelnebexInfoByInfoType(data))
            {
                MasterBindingContext.SetMessage($"Udveksling udstyr er sendt", true);
            }
            else
            {
                MasterBindingContext.SetMessage($"Der skete en fejl i forbindelse med afsendelse af Udveksling udstyr", false);
            }
            MasterBindingContext.IsLoading = false;
            MasterPage.GoTo(new RootListPage(), true);
        });
    }
}
