/*
 * Sends a "2WaightTime" record built from the inherited CHR, time, illness-replacer, remarks and
 * internal-remark fields at a user-chosen date and time. It then shows the result and returns to
 * the root list page.
 */
using TelleBex.XamarinApp.Core;
using TelleBex.XamarinApp.ViewFormModels;
using System;
using TelleBex.XamarinApp.Views;
using TelleBex.Base.Models;
using TelleBex.XamarinApp.Models;

namespace TelleBex.XamarinApp.ViewModels.Forms
{
    public class EquipmentNotReadyForPickupViewModel: CHRAndTimeAndIllnessReplacerAndRemarksFormModel
    {
        /// <summary>
        /// Enables the inherited date and time selection flag; DateAndTime becomes TimeStamp.
        /// </summary>
        public EquipmentNotReadyForPickupViewModel() => ShowDateAndTimeSelection = true;

        public RelayCommand SendCommand { get => new RelayCommand(async () =>
        {
            MasterBindingContext.IsLoading = true;
            // TorvivioMessage appends Remarks after the minutes. For example, CHR "12345", 45
            // minutes and "late" give "Udstyr ikke klar til afhentn., CHR:12345, Tid:45min ,late".
            var data = new TelleBex.Base.Models.SendData {
                UID = Guid.NewGuid().ToString(),
                FunctionType = "2WaightTime",
                InfoType = InfoTypes.Auto,
                Approved = false,
                CHR = CHR,
                FuelVolumen = 0,
                FullTank = false,
                IllnessReplacement = IllnessReplacer,
                Message = Remarks,
                InternalRemark = InternalRemark,
                NumberOfSamples = 0,
                Rate = 1,
                Time = Convert.ToDouble(TimeInMinutes),
                TimeStamp = DateAndTime,
                TorvivioMessage = "Udstyr ikke klar til afhentn., CHR:" + CHR + ", Tid:" + TimeInMinutes +"min ," + Remarks
            };

            // Success or failure only changes the message text and colour; loading is cleared and
            // navigation happens in both cases.
            if (await SendBelnebexInfoByInfoType(data))  MasterBindingContext.SetMessage("Udstyr ikke klar til afhentn. er sendt");
            else MasterBindingContext.SetMessage("Der skete en fejl i forbindelse med afsendelse af Udstyr ikke klar til afhentn.", false);
            MasterBindingContext.IsLoading = false;

            MasterPage.GoTo(new RootListPage(), true, false, true);

        }); }

    }
}
