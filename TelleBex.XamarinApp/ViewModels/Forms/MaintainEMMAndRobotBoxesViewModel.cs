/*
 * Records home maintenance time as BELNEBEXDayInfo with function type "8WorkAtHome" and CHR "0";
 * the remark text comes from a fixed type list plus optional free text. The constructor fills
 * RemarkList and selects its placeholder. RemarkAsStr exposes the selected Value and ShowRemarks
 * reacts to it. SendCommand combines both through GetRemarkString before sending, reporting and
 * returning to RootListPage.
 */
using TelleBex.Base.Models;
using TelleBex.XamarinApp.Core;
using TelleBex.XamarinApp.ViewFormModels;
using TelleBex.XamarinApp.Views;
using System;

namespace TelleBex.XamarinApp.ViewModels.Forms
{
    public class MaintainEMMAndRobotBoxesViewModel : TimeAndRemarkListFormModel
    {
        public MaintainEMMAndRobotBoxesViewModel()
        {
            // The first entry is a placeholder whose Value is empty, so picking it yields an empty
            // RemarkAsStr; the other three use the same text for Key and Value.
            RemarkList = new KeyValueModel[]{
                new KeyValueModel
                {
                    Key = "Vælg type",
                    Value = string.Empty
                },
                new KeyValueModel
                {
                    Key = "EMM",
                    Value = "EMM"
                },
                new KeyValueModel
                {
                    Key = "Robotkasser",
                    Value = "Robotkasser"
                },
                new KeyValueModel
                {
                    Key = "Andet udstyr",
                    Value = "Andet udstyr"
                }
            };
            // Starting on the placeholder means RemarkAsStr is "" until the user chooses a type.
            SelectedRemark = RemarkList[0];
        }
        public RelayCommand SendCommand => new RelayCommand(async () =>
        {
            
            MasterBindingContext.IsLoading = true;
            // Read once so that Message and TorvivioMessage carry the same text.
            var remarks = GetRemarkString();
            var data = new SendData()
            {
                UID = Guid.NewGuid().ToString(),
                FunctionType = "8WorkAtHome",
                Approved = false,
                CHR = "0",
                FuelVolumen = 0,
                FullTank = false,
                IllnessReplacement = false,
                InfoType = InfoTypes.BELNEBEXDayInfo,
                Message = remarks,
                NumberOfSamples = 0,
                Rate = 1,
                Time = Convert.ToDouble(TimeInMinutes),
                TimeStamp = DateAndTime,
                TorvivioMessage = $"Vedligehold EMM /Robotkasser, CHR:0, Tid:{TimeInMinutes}min ,{remarks}",
            };
            if (await SendBelnebexInfoByInfoType(data))
            {
                MasterBindingContext.SetMessage($"Vedligehold EMM /Robotkasser er sendt", true);
            }
            else
            {
                MasterBindingContext.SetMessage($"Der skete en fejl i forbindelse med afsendelse af Vedlighold EMM /Robotkasser", false);
            }
            MasterBindingContext.IsLoading = false;
            MasterPage.GoTo(new RootListPage(), true);
        });

        /// <summary>
        /// Returns the type alone when Remarks is null or empty, otherwise "type: text". For
        /// example, "EMM" with no remarks gives "EMM", and "Andet udstyr" with "pump" gives "Andet
        /// udstyr: pump".
        /// </summary>
        private string GetRemarkString()
        {
            return string.IsNullOrEmpty(Remarks)
                           ? RemarkAsStr
                           : $"{RemarkAsStr}: {Remarks}";
        }

        /// <summary>
        /// True only when "Andet udstyr" is selected. RemarkAsStr is never null, since
        /// interpolating a null Value gives an empty string.
        /// </summary>
        public override bool ShowRemarks => (RemarkAsStr ?? "") == "Andet udstyr";

        public string RemarkAsStr
        {
            get
            {
                return $"{SelectedRemark?.Value}";
            }
        }
    }
}
