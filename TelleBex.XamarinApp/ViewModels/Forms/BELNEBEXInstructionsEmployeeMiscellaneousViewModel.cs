/*
 * Builds a SendData record from the assistant, minutes, date and remarks entered on this form and
 * sends it as BELNEBEXDayInfo with function type "4Meet". All the work sits in SendCommand: it
 * raises MasterBindingContext.IsLoading, awaits the inherited SendBelnebexInfoByInfoType, reports
 * success or failure through SetMessage, clears the loading flag and returns to RootListPage
 * whatever the outcome.
 */
using TelleBex.Base.Models;
using TelleBex.XamarinApp.Core;
using TelleBex.XamarinApp.ViewFormModels;
using TelleBex.XamarinApp.Views;
using System;

namespace TelleBex.XamarinApp.ViewModels.Forms
{
    public class BELNEBEXInstructionsEmployeeMiscellaneousViewModel : AssistantAndTimeAndRemarksFormModel
    {
        /// <summary>
        /// Expression-bodied, so every read of SendCommand wraps the same steps in a new
        /// RelayCommand.
        /// </summary>
        public RelayCommand SendCommand => new RelayCommand(async () =>
        {
            MasterBindingContext.IsLoading = true;
            // IllnessReplacement is always false and the rate is 1. Remarks goes to both Message
            // and TorvivioMessage.
            var data = new SendData()
            {
                UID = Guid.NewGuid().ToString(),
                FunctionType = "4Meet",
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
                TorvivioMessage = $"BELNEBEX instr. medarbejder diverse, CHR:{Assistant}, Tid:{TimeInMinutes}min ,{Remarks}"
            };
            if (await SendBelnebexInfoByInfoType(data))
            {
                MasterBindingContext.SetMessage($"BELNEBEX instr. medarbejder diverse er sendt", true);
            }
            else
            {
                MasterBindingContext.SetMessage($"Der skete en fejl i forbindelse med afsendelse af BELNEBEX instr. medarbejder diverse", false);
            }
            MasterBindingContext.IsLoading = false;
            // Navigation runs after both branches, so a failed send also leaves the form;
            // IsLoading is cleared before it.
            MasterPage.GoTo(new RootListPage(), true);
        });
    }
}
