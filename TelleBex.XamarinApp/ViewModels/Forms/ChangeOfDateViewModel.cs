/*
 * Builds a "7WorkAtHome" SendData record from the inherited CHR, time, illness-replacer and
 * Training fields and sends it. It then reports the outcome on the master message bar and
 * navigates back to the root list.
 */
using TelleBex.XamarinApp.Core;
using TelleBex.XamarinApp.ViewFormModels;
using System;
using TelleBex.XamarinApp.Views;
using TelleBex.Base.Models;

namespace TelleBex.XamarinApp.ViewModels.Forms
{
    public class ChangeOfDateViewModel: CHRAndTimeAndIllnessReplacerFormModel
    {

        /// <summary>
        /// Switches on the inherited ShowDateAndTimeSelection flag; DateAndTime is what is sent as
        /// TimeStamp.
        /// </summary>
        public ChangeOfDateViewModel() => ShowDateAndTimeSelection = true;

        public RelayCommand SendCommand { get => new RelayCommand(async () =>
        {
            MasterBindingContext.IsLoading = true;
            // Message is empty and no InternalRemark is set. The summary text carries only CHR and
            // minutes, so CHR "12345" and 30 give "Ændring af dato, CHR:12345, Tid:30min".
            var data = new TelleBex.Base.Models.SendData {
                FunctionType = "7WorkAtHome",
                UID = Guid.NewGuid().ToString(),
                InfoType = InfoTypes.Auto,
                Approved = false,
                CHR = CHR,
                FuelVolumen = 0,
                FullTank = false,
                IllnessReplacement = IllnessReplacer,
                Message = "",
                NumberOfSamples = 0,
                Rate = 1,
                Time = Convert.ToDouble(TimeInMinutes),
                TimeStamp = DateAndTime,
                TorvivioMessage = "Ændring af dato, CHR:" + CHR + ", Tid:" + TimeInMinutes +"min",
                Training = Training,
            };

            if (await SendBelnebexInfoByInfoType(data))  MasterBindingContext.SetMessage("Ændring af dato er sendt");
            else MasterBindingContext.SetMessage("Der skete en fejl i forbindelse med afsendelse af Ændring af dato", false);
            MasterBindingContext.IsLoading = false;

            MasterPage.GoTo(new RootListPage(), true, false, true);

        }); }


    }
}
