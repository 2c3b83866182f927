/*
 * Sends a feed-analysis visit for a herd as BELNEBEXDayInfo with function type "7Visit". The
 * constructor enables date and time selection. SendCommand fills SendData from CHR, minutes,
 * DateAndTime, Training and the LowRate flag, awaits SendBelnebexInfoByInfoType, shows the outcome
 * and returns to RootListPage.
 */
using TelleBex.Base.Models;
using TelleBex.XamarinApp.Core;
using TelleBex.XamarinApp.ViewFormModels;
using TelleBex.XamarinApp.Views;
using System;

namespace TelleBex.XamarinApp.ViewModels.Forms
{
    public class FeedAnalyzesViewModel : CHRAndTimeAndLowRateFormModel
    {
        /// <summary>
        /// Set in the constructor so the flag holds from the first read.
        /// </summary>
        public FeedAnalyzesViewModel()
        {
            ShowDateAndTimeSelection = true;
        }
        public RelayCommand SendCommand => new RelayCommand(async () =>
        {
            MasterBindingContext.IsLoading = true;
            // LowRate selects Rate -1, otherwise 1. This form has no remarks field, so Message is
            // empty and TorvivioMessage ends after the minutes, e.g. "..., CHR:123, Tid:60min".
            var data = new SendData()
            {
                UID = Guid.NewGuid().ToString(),
                FunctionType = "7Visit",
                Approved = false,
                CHR = CHR,
                FuelVolumen = 0,
                FullTank = false,
                IllnessReplacement = false,
                InfoType = InfoTypes.BELNEBEXDayInfo,
                Message = "",
                NumberOfSamples = 0,
                Rate = LowRate ? -1 : 1,
                Time = Convert.ToDouble(TimeInMinutes),
                TimeStamp = DateAndTime,
                TorvivioMessage = $"Foderanalyser (KMP), CHR:{CHR}, Tid:{TimeInMinutes}min",
                Training = Training
            };
            if (await SendBelnebexInfoByInfoType(data))
            {
                MasterBindingContext.SetMessage($"Foderanalyser (KMP) er sendt", true);
            }
            else
            {
                MasterBindingContext.SetMessage($"Der skete en fejl i forbindelse med afsendelse af Foderanalyser (KMP)", false);
            }
            MasterBindingContext.IsLoading = false;
            MasterPage.GoTo(new RootListPage(), true);
        });
    }
}
