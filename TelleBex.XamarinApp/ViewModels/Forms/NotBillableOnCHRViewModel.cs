/*
 * Sends non-billable herd work as BELNEBEXDayInfo with function type "3Other", including the
 * Training value. SendCommand sets IsLoading, builds SendData from CHR, minutes, DateAndTime, the
 * illness-replacer flag and both remark fields, awaits SendBelnebexInfoByInfoType, reports with
 * messages built from Title, clears IsLoading and returns to RootListPage.
 */
using TelleBex.Base.Models;
using TelleBex.XamarinApp.Core;
using TelleBex.XamarinApp.ViewFormModels;
using TelleBex.XamarinApp.Views;
using System;

namespace TelleBex.XamarinApp.ViewModels.Forms
{
    public class NotBillableOnCHRViewModel : CHRAndTimeAndIllnessReplacerAndRemarksFormModel
    {
        /// <summary>
        /// Overrides the base default to true; the Training value is then sent in SendData.
        /// </summary>
        public override bool ShowTraining { get; set; } = true;
        /// <summary>
        /// Static with a public setter; it feeds TorvivioMessage and both result messages, so
        /// changing it affects every instance.
        /// </summary>
        public static string Title { get; set; } = "Ej fakturerbar på CHR";
        public RelayCommand SendCommand => new RelayCommand(async () =>
        {
            MasterBindingContext.IsLoading = true;
            var data = new SendData()
            {
                UID = Guid.NewGuid().ToString(),
                FunctionType = "3Other",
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
                Training = Training,
                TorvivioMessage = $"{Title}, CHR:{CHR}, Tid:{TimeInMinutes}min ,{Remarks}"
            };
            if (await SendBelnebexInfoByInfoType(data))
            {
                MasterBindingContext.SetMessage($"{Title} er sendt", true);
            }
            else
            {
                MasterBindingContext.SetMessage($"Der skete en fejl i forbindelse med afsendelse af {Title}", false);
            }
            MasterBindingContext.IsLoading = false;
            MasterPage.GoTo(new RootListPage(), true);
        });
    }
}
