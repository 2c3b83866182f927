/*
 * Sends an equipment-unload record for a herd with function type "1Pickup" and InfoType Auto. The
 * constructor enables the date and time selection. SendCommand then copies CHR, minutes,
 * DateAndTime and the illness-replacer and training flags into SendData, maps LowRate to the rate,
 * awaits SendBelnebexInfoByInfoType, shows the result and returns to RootListPage.
 */
using TelleBex.Base.Models;
using TelleBex.XamarinApp.Core;
using TelleBex.XamarinApp.ViewFormModels;
using TelleBex.XamarinApp.Views;
using System;

namespace TelleBex.XamarinApp.ViewModels.Forms
{
    public class EquipmentUnloadViewModel : CHRAndTimeAndIllnessReplacerAndLowRateFormModel
    {
        public EquipmentUnloadViewModel()
        {
            ShowDateAndTimeSelection = true;
        }
        public RelayCommand SendCommand => new RelayCommand(async () =>
        {
            MasterBindingContext.IsLoading = true;
            // Rate is -1 when LowRate is set and 1 otherwise; with LowRate true and 45 minutes,
            // the record carries Rate -1 and Time 45. Message is empty because this form has no
            // remarks.
            var data = new SendData()
            {
                FunctionType = "1Pickup",
                UID = Guid.NewGuid().ToString(),
                Approved = false,
                CHR = CHR,
                FuelVolumen = 0,
                FullTank = false,
                IllnessReplacement = IllnessReplacer,
                InfoType = InfoTypes.Auto,
                Message = "",
                NumberOfSamples = 0,
                Rate = LowRate ? -1 : 1,
                Time = Convert.ToDouble(TimeInMinutes),
                TimeStamp = DateAndTime,
                TorvivioMessage = $"Udstyr aflæsset, CHR:{CHR}, Tid:{TimeInMinutes}min",
                Training = Training
            };
            if (await SendBelnebexInfoByInfoType(data))
            {
                MasterBindingContext.SetMessage($"Udstyr aflæsset er sendt", true);
            }
            else
            {
                MasterBindingContext.SetMessage($"Der skete en fejl i forbindelse med afsendelse af udstyr aflæsset", false);
            }
            MasterBindingContext.IsLoading = false;
            MasterPage.GoTo(new RootListPage(), true);
        });
    }
}
