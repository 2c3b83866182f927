/*
 * Sends a "2Visit2" record built from the inherited CHR, time, illness-replacer, low-rate and
 * Training fields at a chosen date and time. It then reports the outcome on the master message bar
 * and returns to the root list page.
 */
using TelleBex.XamarinApp.Core;
using TelleBex.XamarinApp.ViewFormModels;
using System;
using TelleBex.XamarinApp.Views;
using TelleBex.Base.Models;

namespace TelleBex.XamarinApp.ViewModels.Forms
{
    public class EquipmentPreparationRobotsViewModel : CHRAndTimeAndIllnessReplacerAndLowRateFormModel
    {
        public EquipmentPreparationRobotsViewModel() => ShowDateAndTimeSelection = true;

        public RelayCommand SendCommand { get => new RelayCommand(async () =>
        {
            MasterBindingContext.IsLoading = true;
            // As in EquipmentLoadViewModel, LowRate true sends Rate -1 and false sends 1. Message
            // is empty because this form has no remarks.
            var data = new TelleBex.Base.Models.SendData {
                UID = Guid.NewGuid().ToString(),
                FunctionType = "2Visit2",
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
                TorvivioMessage = "Klargøring  af udstyr(robotter), CHR:" + CHR + ", Tid:" + TimeInMinutes +"min",
                Training = Training,
            };

            // The result of SendBelnebexInfoByInfoType picks the message text; the loading flag is
            // cleared after it in both cases.
            if (await SendBelnebexInfoByInfoType(data))  MasterBindingContext.SetMessage("Klargøring  af udstyr (robotter) er sendt");
            else MasterBindingContext.SetMessage("Der skete en fejl i forbindelse med afsendelse af Klargøring  af udstyr (robotter)", false);
            MasterBindingContext.IsLoading = false;

            MasterPage.GoTo(new RootListPage(), true, false, true);

        }); }
    }
}
