/*
 * Sends one help record built from the inherited CHR, time, illness-replacer, remarks and
 * internal-remark fields through SendBelnebexInfoByInfoType. It then shows the result on the
 * master message bar and returns to the root list page.
 */
using TelleBex.XamarinApp.Core;
using TelleBex.XamarinApp.ViewFormModels;
using System;
using TelleBex.XamarinApp.Views;
using TelleBex.Base.Models;

namespace TelleBex.XamarinApp.ViewModels.Forms
{
    public class AnimalRegistrationAssistanceViewModel : CHRAndTimeAndIllnessReplacerAndRemarksFormModel
    {
        /// <summary>
        /// Switches on the inherited ShowDateAndTimeSelection flag; DateAndTime is what goes out as
        /// TimeStamp.
        /// </summary>
        public AnimalRegistrationAssistanceViewModel() => ShowDateAndTimeSelection = true;

        /// <summary>
        /// Static and settable, so every instance shares one value; it feeds both the summary text
        /// sent to the server and the two status messages.
        /// </summary>
        public static string Title { get; set; } = "Hjælp i DMS";
        public RelayCommand SendCommand { get => new RelayCommand(async () =>
        {
            MasterBindingContext.IsLoading = true;
            // UID is a fresh GUID on each send. With CHR "12345", TimeInMinutes 30 and Remarks
            // "ok", TorvivioMessage becomes "Hjælp i DMS,  CHR:12345, Tid:30min ,ok".
            var data = new SendData
            {
                UID = Guid.NewGuid().ToString(),
                FunctionType = "2Instruction",
                Approved = false,
                CHR = CHR,
                FuelVolumen = 0,
                FullTank = false,
                IllnessReplacement = IllnessReplacer,
                InfoType = InfoTypes.Auto,
                Message = Remarks,
                InternalRemark = InternalRemark,
                NumberOfSamples = 0,
                Rate = 1,
                Time = Convert.ToDouble(TimeInMinutes),
                TimeStamp = DateAndTime,
                TorvivioMessage = Title + ",  CHR:" + CHR + ", Tid:" + TimeInMinutes +"min ," + Remarks
            };

            if (await SendBelnebexInfoByInfoType(data))  MasterBindingContext.SetMessage(Title+" er sendt"); 
            else  MasterBindingContext.SetMessage("Der skete en fejl i forbindelse med afsendelse af "+Title, false);
            MasterBindingContext.IsLoading = false;

            MasterPage.GoTo(new RootListPage(), true, false, true);

        }); }

    }
}
