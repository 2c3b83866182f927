/*
 * Sends a "2Pickup" record built from the inherited CHR, time, illness-replacer, low-rate and
 * Training fields at a user-chosen date and time. It then reports the outcome and returns to the
 * root list page.
 */
using TelleBex.XamarinApp.Core;
using TelleBex.XamarinApp.ViewFormModels;
using System;
using TelleBex.XamarinApp.Views;
using TelleBex.Base.Models;

namespace TelleBex.XamarinApp.ViewModels.Forms
{
    public class EquipmentLoadViewModel : CHRAndTimeAndIllnessReplacerAndLowRateFormModel
    {
        /// <summary>
        /// Turns on the inherited date and time selection, so TimeStamp comes from the chosen
        /// DateAndTime.
        /// </summary>
        public EquipmentLoadViewModel() => ShowDateAndTimeSelection = true;

        public RelayCommand SendCommand { get => new RelayCommand(async () =>
        {
            MasterBindingContext.IsLoading = true;
            // Rate encodes the LowRate toggle as a sign: LowRate true sends -1 and false sends 1.
            // EquipmentPreparationRobotsViewModel maps it the same way.
            var data = new TelleBex.Base.Models.SendData {
                UID = Guid.NewGuid().ToString(),
                FunctionType = "2Pickup",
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
                TorvivioMessage = "Udstyr afhentet, CHR:" + CHR + ", Tid:" + TimeInMinutes +"min",
                Training = Training,
            };

            if (await SendBelnebexInfoByInfoType(data))  MasterBindingContext.SetMessage("Udstyr afhentet er sendt");
            else  MasterBindingContext.SetMessage("Der skete en fejl i forbindelse med afsendelse af udstyr afhentet", false);

            // Loading is cleared after the message in both outcomes, just before navigation.
            MasterBindingContext.IsLoading = false;

            MasterPage.GoTo(new RootListPage(), true, false, true);

        }); }
    }
}
