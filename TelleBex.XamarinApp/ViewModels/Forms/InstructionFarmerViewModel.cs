/*
 * Sends a farmer-instruction record for a herd as BELNEBEXDayInfo with function type
 * "4Instruction". The constructor enables date and time selection. SendCommand sets IsLoading,
 * copies CHR, minutes, DateAndTime, Remarks and InternalRemark into SendData, awaits
 * SendBelnebexInfoByInfoType, reports the outcome, clears IsLoading and navigates to RootListPage.
 */
using TelleBex.Base.Models;
using TelleBex.XamarinApp.Core;
using TelleBex.XamarinApp.ViewFormModels;
using TelleBex.XamarinApp.Views;
using System;

namespace TelleBex.XamarinApp.ViewModels.Forms
{
    public class InstructionFarmerViewModel : CHRAndTimeAndRemarksFormModel
    {
        public InstructionFarmerViewModel()
        {
            ShowDateAndTimeSelection = true;
        }
        public RelayCommand SendCommand => new RelayCommand(async () =>
        {
            MasterBindingContext.IsLoading = true;
            // TorvivioMessage joins CHR, minutes and remarks, for example "…, CHR:123, Tid:30min
            // ,text". With no remarks it ends in " ,".
            var data = new SendData()
            {
                UID = Guid.NewGuid().ToString(),
                FunctionType = "4Instruction",
                Approved = false,
                CHR = CHR,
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
                TorvivioMessage = $"Oplæring og vejledning af landmand, CHR:{CHR}, Tid:{TimeInMinutes}min ,{Remarks}",
            };
            // SendBelnebexInfoByInfoType decides success; its bool picks which message and flag
            // SetMessage gets. IllnessReplacement is false and Rate is 1 for this form.
            if (await SendBelnebexInfoByInfoType(data))
            {
                MasterBindingContext.SetMessage($"Oplæring og vejledning af landmand", true);
            }
            else
            {
                MasterBindingContext.SetMessage($"Der skete en fejl i forbindelse med afsendelse af Oplæring og vejledning af landmand", false);
            }
            MasterBindingContext.IsLoading = false;
            // Reached after both branches, so the user leaves the form even when the send fails.
            MasterPage.GoTo(new RootListPage(), true);
        });
    }
}
