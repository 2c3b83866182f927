/*
 * Sends the time spent instructing a staff member on a herd, identified by CHR, as a
 * BELNEBEXDayInfo record with function type "2Meet". SendCommand sets IsLoading, fills SendData
 * from the inherited CHR, time, date and remark fields, awaits SendBelnebexInfoByInfoType, shows a
 * success or error message built from Title, then clears IsLoading and opens RootListPage.
 */
using TelleBex.Base.Models;
using TelleBex.XamarinApp.Core;
using TelleBex.XamarinApp.ViewFormModels;
using TelleBex.XamarinApp.Views;
using System;

namespace TelleBex.XamarinApp.ViewModels.Forms
{
    /// <summary>
    /// Form for instructing a staff member at a farmer, on a herd. Title is used in TorvivioMessage
    /// and in both result messages.
    /// </summary>
    public class BELNEBEXInstructionsEmployeeOnCHRViewModel : CHRAndTimeAndRemarksFormModel
    {
        /// <summary>
        /// Static with a public setter, so one assignment changes the text for every instance,
        /// including any message built after the change.
        /// </summary>
        public static string Title { get; set; } = "Instruktion af VD-medarbejder ved landmand (CHR)";
        public RelayCommand SendCommand => new RelayCommand(async () =>
        {
            MasterBindingContext.IsLoading = true;
            // Function type "2Meet"; TorvivioMessage starts with the current Title.
            var data = new SendData()
            {
                UID = Guid.NewGuid().ToString(),
                FunctionType = "2Meet",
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
                TorvivioMessage = $"{Title}, CHR:{CHR}, Tid:{TimeInMinutes}min ,{Remarks}"
            };
            // A false result still ends on RootListPage; only the message text and its success
            // flag differ.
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
