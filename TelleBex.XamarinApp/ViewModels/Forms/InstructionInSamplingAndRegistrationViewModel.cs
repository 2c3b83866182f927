/*
 * Sends an instruction-in-sampling-and-registration record for a herd as BELNEBEXDayInfo with
 * function type "1Instruction". The constructor enables date and time selection. SendCommand sets
 * IsLoading, builds SendData from CHR, minutes, DateAndTime, the illness-replacer flag and both
 * remark fields, awaits SendBelnebexInfoByInfoType, reports through SetMessage and returns to
 * RootListPage.
 */
using TelleBex.Base.Models;
using TelleBex.XamarinApp.Core;
using TelleBex.XamarinApp.ViewFormModels;
using TelleBex.XamarinApp.Views;
using System;

namespace TelleBex.XamarinApp.ViewModels.Forms
{
    public class InstructionInSamplingAndRegistrationViewModel : CHRAndTimeAndIllnessReplacerAndRemarksFormModel
    {
        public InstructionInSamplingAndRegistrationViewModel()
        {
            ShowDateAndTimeSelection = true;
        }
        public RelayCommand SendCommand => new RelayCommand(async () =>
        {
            MasterBindingContext.IsLoading = true;
            // IllnessReplacement comes from the user's choice and Rate stays 1. With CHR "123", 30
            // minutes and empty remarks, TorvivioMessage ends in "Tid:30min ,".
            var data = new SendData()
            {
                UID = Guid.NewGuid().ToString(),
                FunctionType = "1Instruction",
                Approved = false,
                CHR = CHR,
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
                TorvivioMessage = $"Instruk i prøveudt. og regist., CHR:{CHR}, Tid:{TimeInMinutes}min ,{Remarks}"
            };
            if (await SendBelnebexInfoByInfoType(data))
            {
                MasterBindingContext.SetMessage($"Instruk i prøveudt. og regist. er sendt", true);
            }
            else
            {
                MasterBindingContext.SetMessage($"Der skete en fejl i forbindelse med afsendelse af Instruk i prøveudt. og regist.", false);
            }
            // Cleared before navigation, whether the send succeeded or not.
            MasterBindingContext.IsLoading = false;
            MasterPage.GoTo(new RootListPage(), true);
        });
    }
}
