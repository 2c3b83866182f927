/*
 * Each class drives one registration form: its SendCommand builds a fresh SendData from the form's
 * bound fields and fixed values, hands it to the inherited SendBelnebexInfoByInfoType, and reports
 * the outcome through MasterBindingContext. Every command runs in the same order: it raises
 * IsLoading, fills and awaits the record, sets a success or error message, clears IsLoading and
 * then navigates to a new RootListPage whether the send succeeded or not. The forms differ in
 * their FunctionType code, in which fields come from the user and which are fixed (CHR "0" or
 * null, Time 10, Rate from LowRate or Rate), and in the wording of the readable TorvivioMessage
 * summary. The data each form can offer comes from the form model it inherits, whose name lists
 * the bound inputs it supplies.
 */
using TelleBex.Base.Models;
using TelleBex.XamarinApp.Core;
using TelleBex.XamarinApp.ViewFormModels;
using System;

namespace TelleBex.XamarinApp.ViewModels.Forms
{
    /// <summary>
    /// Sends time spent on a CHR together with a free-text remark and an internal remark, always at
    /// Rate 1 and without an illness replacement.
    /// </summary>
    public class BELNEBEXMiscellaneousNewDevelopmentOnCHRViewModel : CHRAndTimeAndRemarksFormModel
    {
        /// <summary>
        /// The property is expression-bodied, so every read creates a new RelayCommand wrapping the
        /// same async lambda.
        /// </summary>
        public RelayCommand SendCommand => new RelayCommand(async () =>
        {
            // IsLoading is raised before any work. Nothing in this lambda catches exceptions, so a
            // throw from Convert or from the send leaves IsLoading set and skips the navigation
            // below.
            MasterBindingContext.IsLoading = true;


            var sendData = new SendData();

            // Each send gets a new GUID, so pressing send twice never produces two records with
            // the same UID.
            sendData.UID = Guid.NewGuid().ToString();
            sendData.FunctionType = "1Meet";
            sendData.Approved = false;
            sendData.CHR = CHR;
            // The fuel and tank fields only carry data in the tanking form, so every other form
            // sends them zeroed or false.
            sendData.FuelVolumen = 0;
            sendData.FullTank = false;
            sendData.IllnessReplacement = false;
            sendData.InfoType = TelleBex.Base.Models.InfoTypes.BELNEBEXInfo;
            sendData.Message = Remarks;
            sendData.InternalRemark = InternalRemark;
            sendData.NumberOfSamples = 0;
            sendData.Rate = 1;
            sendData.Time = Convert.ToDouble(TimeInMinutes);
            sendData.TimeStamp = DateAndTime;
            // TorvivioMessage is the readable summary: a title, then CHR, then the time in minutes,
            // then the remark. Example: CHR 123, 30 minutes, remark "ok" gives "…, CHR:123,
            // Tid:30min ,ok".
            sendData.TorvivioMessage = $"BELNEBEX diverse nyudvikling på CHR, CHR:{CHR}, Tid:{TimeInMinutes}min ," + Remarks;

            // The awaited result alone decides which message the user sees. Both branches fall
            // through to the same cleanup and navigation.
            if (await SendBelnebexInfoByInfoType(sendData))
            {
                MasterBindingContext.SetMessage("BELNEBEX diverse nyudvikling på CHR er sendt", true);
            }
            else
            {
                MasterBindingContext.SetMessage("Der skete en fejl i forbindelse med afsendelse af BELNEBEX diverse nyudvikling på CHR", false);
            }

            // IsLoading is cleared before navigation so the busy state does not carry over to the
            // list page.
            MasterBindingContext.IsLoading = false;
            // The app returns to a new root list page after every attempt, including a failed one;
            // the message set above is the only feedback the user gets.
            MasterPage.GoTo(new Views.RootListPage(), true);
        });

    }

    /// <summary>
    /// Records a sampling-guidance visit whose FunctionType and readable text depend on the
    /// selected sample type.
    /// </summary>
    public class SamplingGuidanceViewModel : CHRAndTimeAndTypeFormModel
    {

        public RelayCommand SendCommand => new RelayCommand(async () =>
        {
            MasterBindingContext.IsLoading = true;


            var sendData = new SendData();

            sendData.UID = Guid.NewGuid().ToString();
            // FunctionType embeds the type number. Example: Type 2 gives "Sample2", and
            // GetSampleName(2) adds "Grovfoder" to the messages.
            sendData.FunctionType = $"Sample{Type.ToString()}";
            sendData.Approved = false;
            sendData.CHR = CHR;
            sendData.FuelVolumen = 0;
            sendData.FullTank = false;
            sendData.IllnessReplacement = false;
            sendData.InfoType = TelleBex.Base.Models.InfoTypes.BELNEBEXInfo;
            sendData.Message = "";
            sendData.NumberOfSamples = 0;
            sendData.Rate = 1;
            sendData.Time = Convert.ToDouble(TimeInMinutes);
            sendData.TimeStamp = DateAndTime;
            // Type.Value throws InvalidOperationException when Type has no value, so a type must
            // be chosen before this runs. Type.ToString() above would only give "" in that case
            // and would not throw.
            sendData.TorvivioMessage = $"Prøveudtagning af {GetSampleName(Type.Value)}, CHR:{CHR}, Tid:{TimeInMinutes}min";

            if (await SendBelnebexInfoByInfoType(sendData))
            {
                MasterBindingContext.SetMessage("Prøveudtagning af " + GetSampleName(Type.Value) + " er sendt", true);
            }
            else
            {
                MasterBindingContext.SetMessage("Der skete en fejl i forbindelse med afsendelse af Prøveudtagning af " + GetSampleName(Type.Value), false);
            }

            MasterBindingContext.IsLoading = false;
            MasterPage.GoTo(new Views.RootListPage(), true);
        });

        /// <summary>
        /// Maps the sample type number to the display name used in TorvivioMessage and in both user
        /// messages.
        /// </summary>
        private string GetSampleName(int type)
        {
            // Only 1, 2 and 3 have names. Any other number, including 0 or a negative one, falls
            // through to "Ukendt".
            if (type == 1) return "Råvare";
            else if (type == 2) return "Grovfoder";
            else if (type == 3) return "Fuldfoder";
            return "Ukendt";
        }
    }

    /// <summary>
    /// Sampling-visit form that also sends the illness-replacement, low-rate and training flags
    /// from the form.
    /// </summary>
    public class SamplingViewModel : CHRAndTimeAndIllnessReplacerAndLowRateFormModel
    {
        public SamplingViewModel()
        {
            // Turns on the base form's date and time selection. DateAndTime is what gets sent as
            // TimeStamp.
            ShowDateAndTimeSelection = true;
        }

        public RelayCommand SendCommand => new RelayCommand(async () =>
        {
            MasterBindingContext.IsLoading = true;


            var sendData = new SendData();

            sendData.UID = Guid.NewGuid().ToString();
            sendData.FunctionType = "4Visit";
            sendData.Approved = false;
            sendData.CHR = CHR;
            sendData.FuelVolumen = 0;
            sendData.FullTank = false;
            // IllnessReplacement here comes from the form's IllnessReplacer, unlike the forms that
            // hard-code false.
            sendData.IllnessReplacement = IllnessReplacer;
            sendData.InfoType = TelleBex.Base.Models.InfoTypes.BELNEBEXInfo;
            sendData.Message = "";
            sendData.NumberOfSamples = 0;
            // Rate is -1 when LowRate is checked and 1 otherwise. No other value is produced here.
            sendData.Rate = LowRate ? -1 : 1;
            sendData.Time = Convert.ToDouble(TimeInMinutes);
            sendData.TimeStamp = DateAndTime;
            sendData.TorvivioMessage = $"Prøveudtagning, CHR:{CHR}, Tid:{TimeInMinutes}min";
            // Training is copied from the form, so this record carries the trainee flag that the
            // first two forms leave at its default.
            sendData.Training = Training;


            if (await SendBelnebexInfoByInfoType(sendData))
            {
                MasterBindingContext.SetMessage("Prøveudtagning er sendt", true);
            }
            else
            {
                MasterBindingContext.SetMessage("Der skete en fejl i forbindelse med afsendelse af Prøveudtagning", false);
            }
            MasterBindingContext.IsLoading = false;
            MasterPage.GoTo(new Views.RootListPage(), true);
        });
    }

    /// <summary>
    /// Same fields and flags as the sampling form, with its own FunctionType and summary text.
    /// </summary>
    public class SetupAndDismantlingViewModel : CHRAndTimeAndIllnessReplacerAndLowRateFormModel
    {
        public SetupAndDismantlingViewModel()
        {
            ShowDateAndTimeSelection = true;
        }

        public RelayCommand SendCommand => new RelayCommand(async () =>
        {
            MasterBindingContext.IsLoading = true;


            var sendData = new SendData();

            sendData.UID = Guid.NewGuid().ToString();
            // The FunctionType string is the only value that tells this record apart from the
            // sampling record above.
            sendData.FunctionType = "1Visit2";
            sendData.Approved = false;
            sendData.CHR = CHR;
            sendData.FuelVolumen = 0;
            sendData.FullTank = false;
            sendData.IllnessReplacement = IllnessReplacer;
            sendData.InfoType = TelleBex.Base.Models.InfoTypes.BELNEBEXInfo;
            sendData.Message = "";
            sendData.NumberOfSamples = 0;
            // The same LowRate switch as the sampling form: a checked box sends -1, an unchecked
            // one sends 1.
            sendData.Rate = LowRate ? -1 : 1;
            sendData.Time = Convert.ToDouble(TimeInMinutes);
            sendData.TimeStamp = DateAndTime;
            sendData.TorvivioMessage = $"Opsætning / nedtagning, CHR:{CHR}, Tid:{TimeInMinutes}min";
            sendData.Training = Training;

            if (await SendBelnebexInfoByInfoType(sendData))
            {
                MasterBindingContext.SetMessage("opsætning / nedtagning er sendt", true);
            }
            else
            {
                MasterBindingContext.SetMessage("Der skete en fejl i forbindelse med afsendelse af opsætning / nedtagning", false);
            }
            MasterBindingContext.IsLoading = false;
            MasterPage.GoTo(new Views.RootListPage(), true);
        });
    }

    /// <summary>
    /// Sends a count of silage samples with remarks; the duration is fixed instead of being
    /// entered.
    /// </summary>
    public class SilageSamplesViewModel : CHRAndNumberOfSamplesAndRemarksFormModel
    {
        public SilageSamplesViewModel()
        {
            ShowDateAndTimeSelection = true;
        }

        public RelayCommand SendCommand => new RelayCommand(async () =>
        {
            MasterBindingContext.IsLoading = true;


            var sendData = new SendData();

            sendData.UID = Guid.NewGuid().ToString();
            sendData.FunctionType = "8Visit";
            sendData.Approved = false;
            sendData.CHR = CHR;
            sendData.FuelVolumen = 0;
            sendData.FullTank = false;
            sendData.IllnessReplacement = false;
            sendData.InfoType = TelleBex.Base.Models.InfoTypes.BELNEBEXInfo;
            sendData.Message = Remarks;
            sendData.InternalRemark = InternalRemark;
            // Convert.ToInt32 turns the entered count into an integer, and text that is not a
            // whole number throws FormatException before sending.
            sendData.NumberOfSamples = Convert.ToInt32(NumberOfSamples);
            sendData.Rate = 1;
            // Silage samples always count as 10 minutes, whatever the sample count. TorvivioMessage
            // repeats the same fixed "Tid:10min", so change both together.
            sendData.Time = 10;
            sendData.TimeStamp = DateAndTime;
            // The summary ends with the remark and then the count. Example: CHR 55, remark "ok"
            // and 3 samples gives "…, CHR:55, Tid:10min ,ok, 3 prøver".
            sendData.TorvivioMessage = $"Ensilageprøver mv. Eurofins, CHR:{CHR}, Tid:10min ," + Remarks + ", " + NumberOfSamples + " prøver";
            sendData.Training = Training;

            if (await SendBelnebexInfoByInfoType(sendData))
            {
                MasterBindingContext.SetMessage("Ensilageprøver mv. Eurofins er sendt", true);
            }
            else
            {
                MasterBindingContext.SetMessage("Der skete en fejl i forbindelse med afsendelse af Ensilageprøver mv. Eurofins", false);
            }

            MasterBindingContext.IsLoading = false;
            MasterPage.GoTo(new Views.RootListPage(), true);
        });

    }

    /// <summary>
    /// Records time to subtract or private time against a CHR, with no remarks and no flags.
    /// </summary>
    public class SubtractTimeAndPrivateViewModel : CHRAndTimeFormModel
    {
        public RelayCommand SendCommand => new RelayCommand(async () =>
        {
            MasterBindingContext.IsLoading = true;


            var sendData = new SendData();

            sendData.UID = Guid.NewGuid().ToString();
            // This form sends no message text: Message is empty and the summary holds only CHR and
            // minutes.
            sendData.FunctionType = "2Other";
            sendData.Approved = false;
            sendData.CHR = CHR;
            sendData.FuelVolumen = 0;
            sendData.FullTank = false;
            sendData.IllnessReplacement = false;
            sendData.InfoType = TelleBex.Base.Models.InfoTypes.BELNEBEXInfo;
            sendData.Message = "";
            sendData.NumberOfSamples = 0;
            sendData.Rate = 1;
            sendData.Time = Convert.ToDouble(TimeInMinutes);
            sendData.TimeStamp = DateAndTime;
            sendData.TorvivioMessage = $"Minus tid / Privat, CHR:{CHR}, Tid:{TimeInMinutes}min";

            if (await SendBelnebexInfoByInfoType(sendData))
            {
                MasterBindingContext.SetMessage("Minus tid / Privat er sendt", true);
            }
            else
            {
                MasterBindingContext.SetMessage("Der skete en fejl i forbindelse med afsendelse af Minus tid / Privat", false);
            }

            MasterBindingContext.IsLoading = false;
            MasterPage.GoTo(new Views.RootListPage(), true);
        });
    }

    /// <summary>
    /// Records technical problems with the plant, sending remarks, the internal remark and all
    /// three form flags.
    /// </summary>
    public class TechnicalProblemsWithPlantViewModel : CHRAndTimeAndIllnessReplacerAndLowRateAndRemarksFormModel
    {

        public TechnicalProblemsWithPlantViewModel()
        {
            ShowDateAndTimeSelection = true;
        }

        public RelayCommand SendCommand => new RelayCommand(async () =>
        {
            MasterBindingContext.IsLoading = true;


            var sendData = new SendData();

            sendData.UID = Guid.NewGuid().ToString();
            sendData.FunctionType = "5Visit";
            sendData.Approved = false;
            sendData.CHR = CHR;
            sendData.FuelVolumen = 0;
            sendData.FullTank = false;
            sendData.IllnessReplacement = IllnessReplacer;
            sendData.InfoType = TelleBex.Base.Models.InfoTypes.BELNEBEXInfo;
            sendData.Message = Remarks;
            sendData.InternalRemark = InternalRemark;
            sendData.NumberOfSamples = 0;
            // LowRate again chooses -1 or 1 for Rate.
            sendData.Rate = LowRate ? -1 : 1;
            sendData.Time = Convert.ToDouble(TimeInMinutes);
            sendData.TimeStamp = DateAndTime;
            // The remark follows " ," after the minutes. Example: 45 minutes with remark "pumpe"
            // gives "…, Tid:45min ,pumpe".
            sendData.TorvivioMessage = $"Tekniske problemer med anlægget, CHR:{CHR}, Tid:{TimeInMinutes}min ," + Remarks;
            sendData.Training = Training;


            if (await SendBelnebexInfoByInfoType(sendData))
            {
                MasterBindingContext.SetMessage("Tekniske problemer med anlægget er sendt", true);
            }
            else
            {
                MasterBindingContext.SetMessage("Der skete en fejl i forbindelse med afsendelse af Tekniske problemer med anlægget", false);
            }

            MasterBindingContext.IsLoading = false;
            MasterPage.GoTo(new Views.RootListPage(), true);
        });
    }

    /// <summary>
    /// Telephone guidance form whose rate is entered directly instead of being chosen through a
    /// LowRate checkbox.
    /// </summary>
    public class TelephoneGuidanceAndInstructionViewModel : CHRAndTimeAndIllnessReplacerAndRateFormModel
    {
        /// <summary>
        /// Title is static and settable, so every instance shares it, and a change shows up in the
        /// summary and in both user messages of every later send.
        /// </summary>
        public static string Title { get; set; } = "Telefonvejledning og instruktion";
        public RelayCommand SendCommand => new RelayCommand(async () =>
        {
            MasterBindingContext.IsLoading = true;
            var sendData = new SendData();

            sendData.UID = Guid.NewGuid().ToString();
            sendData.FunctionType = "6WorkAtHome";
            sendData.Approved = false;
            sendData.CHR = CHR;
            sendData.FuelVolumen = 0;
            sendData.FullTank = false;
            sendData.IllnessReplacement = IllnessReplacer;
            sendData.InfoType = TelleBex.Base.Models.InfoTypes.BELNEBEXInfo;
            sendData.Message = "";
            sendData.NumberOfSamples = 0;
            // Rate is the value from the form, so any value the base model allows is passed on
            // unchanged.
            sendData.Rate = Rate;
            sendData.Time = Convert.ToDouble(TimeInMinutes);
            sendData.TimeStamp = DateAndTime;
            // Built by concatenation rather than interpolation, but it has the same title, CHR and
            // minutes layout as the other summaries.
            sendData.TorvivioMessage = Title + ", CHR:" + CHR + ", Tid:" + TimeInMinutes + "min";

            if (await SendBelnebexInfoByInfoType(sendData))
            {
                MasterBindingContext.SetMessage(Title + " er sendt", true);
            }
            else
            {
                MasterBindingContext.SetMessage("Der skete en fejl i forbindelse med afsendelse af " + Title, false);
            }

            MasterBindingContext.IsLoading = false;

            MasterPage.GoTo(new Views.RootListPage(), true);
        });



    }

    /// <summary>
    /// Training form; unlike the others it marks every record as training and reports the chosen
    /// date and time in its summary.
    /// </summary>
    public class TrainingAndGuidanceViewModel : ChrAndTrainingAndGuidanceFormModel
    {
        public TrainingAndGuidanceViewModel()
        {
            ShowDateAndTimeSelection = true;
        }
        public RelayCommand SendCommand => new RelayCommand(async () =>
        {
            MasterBindingContext.IsLoading = true;


            var sendData = new SendData();

            sendData.UID = Guid.NewGuid().ToString();
            // This initializer sets no fuel, tank or illness fields, so they keep whatever
            // defaults SendData gives them.
            sendData.FunctionType = "3Instruction";
            sendData.Approved = false;
            sendData.CHR = CHR;
            sendData.InfoType = TelleBex.Base.Models.InfoTypes.BELNEBEXInfo;
            sendData.Message = "";
            sendData.NumberOfSamples = 0;
            sendData.Rate = 1;
            sendData.Time = Convert.ToDouble(TimeInMinutes);
            sendData.TimeStamp = DateAndTime;
            // this.Time is the form's own Time property, not sendData.Time. The summary lists CHR,
            // Date, Time and TimeInMinutes in that order.
            sendData.TorvivioMessage = $"Oplæring, CHR: {CHR}, Dato: {Date}, Time: {this.Time}, TimeInMinutes {TimeInMinutes}";
            // Training is always true here, whatever the form holds.
            sendData.Training = true;

            if (await SendBelnebexInfoByInfoType(sendData))
            {
                MasterBindingContext.SetMessage("Oplæring er sendt", true);
            }
            else
            {
                MasterBindingContext.SetMessage("Der skete en fejl i forbindelse med afsendelse af Oplæring", false);
            }

            MasterBindingContext.IsLoading = false;
            MasterPage.GoTo(new Views.RootListPage(), true);

        });

    }

    /// <summary>
    /// Records a wasted visit with remarks, the internal remark and all three form flags.
    /// </summary>
    public class VainVisitViewModel : CHRAndTimeAndIllnessReplacerAndLowRateAndRemarksFormModel
    {
        public VainVisitViewModel()
        {
            ShowDateAndTimeSelection = true;
        }
        public RelayCommand SendCommand => new RelayCommand(async () =>
        {
            MasterBindingContext.IsLoading = true;


            var sendData = new SendData();

            sendData.UID = Guid.NewGuid().ToString();
            sendData.FunctionType = "6Visit";
            sendData.Approved = false;
            sendData.CHR = CHR;
            sendData.FuelVolumen = 0;
            sendData.FullTank = false;
            sendData.IllnessReplacement = IllnessReplacer;
            sendData.InfoType = TelleBex.Base.Models.InfoTypes.BELNEBEXInfo;
            sendData.Message = Remarks;
            sendData.InternalRemark = InternalRemark;
            sendData.NumberOfSamples = 0;
            // LowRate picks -1 or 1 for Rate, as in the other visit forms.
            sendData.Rate = LowRate ? -1 : 1;
            sendData.Time = Convert.ToDouble(TimeInMinutes);
            sendData.TimeStamp = DateAndTime;
            // The summary takes the same title, CHR, minutes and remark form as the
            // technical-problems record.
            sendData.TorvivioMessage = $"Forgæves besøg, CHR:{CHR}, Tid:{TimeInMinutes}min ," + Remarks;
            sendData.Training = Training;

            if (await SendBelnebexInfoByInfoType(sendData))
            {
                MasterBindingContext.SetMessage("Forgæves besøg er sendt", true);
            }
            else
            {
                MasterBindingContext.SetMessage("Der skete en fejl i afsendelse med oprettelse af Forgæves besøg", false);
            }

            MasterBindingContext.IsLoading = false;
            MasterPage.GoTo(new Views.RootListPage(), true);

        });
    }

    /// <summary>
    /// Assistant work not tied to a CHR: the user picks a remark type from a fixed list, and
    /// "Andet" adds free text.
    /// </summary>
    public class VariousOnAssistantViewModel : CHRAndTimeAndIllnessReplacerAndRemarkListFormModel
    {

        public VariousOnAssistantViewModel()
        {
            // The first entry has an empty Value and acts as a prompt. The other entries use the
            // same text for Key and Value, and that Value is what gets sent.
            RemarkList = new KeyValueModel[]
            {
                new KeyValueModel() { Key = "Vælg type", Value = ""},
                new KeyValueModel() { Key = "Læsning af mail/informationsmateriale", Value = "Læsning af mail/informationsmateriale" },
                new KeyValueModel() { Key = "PC/IT-problemer", Value = "PC/IT-problemer" },
                new KeyValueModel() { Key = "Telefon/videomøde", Value = "Telefon/videomøde" },
                new KeyValueModel() { Key = "Firmabil, værksted m.m", Value = "Firmabil, værksted m.m" },
                new KeyValueModel() { Key = "Andet", Value = "Andet" }
            };

            // Starting on the prompt entry keeps IsValid false until the user picks a real type.
            SelectedRemark = RemarkList[0];
        }

        public RelayCommand SendCommand => new RelayCommand(async () =>
        {
            MasterBindingContext.IsLoading = true;
            // The remark is read once and then used for both Message and TorvivioMessage, so the
            // two always agree.
            var remarkStr = GetRemarkString();

            // CHR is sent as the literal "0" because this form has no CHR input. The summary
            // repeats "CHR:0" to match.
            if (await SendBelnebexInfoByInfoType(new SendData()
            {
                UID = Guid.NewGuid().ToString(),
                FunctionType = "2WorkAtHome",
                Approved = false,
                CHR = "0",
                FuelVolumen = 0,
                FullTank = false,
                IllnessReplacement = IllnessReplacer,
                InfoType = TelleBex.Base.Models.InfoTypes.BELNEBEXInfo,
                Message = remarkStr,
                InternalRemark = InternalRemark,
                NumberOfSamples = 0,
                Rate = 1,
                Time = Convert.ToDouble(TimeInMinutes),
                TimeStamp = DateAndTime,
                TorvivioMessage = $"Diverse assistent, CHR:0, Tid:{TimeInMinutes}min ," + remarkStr
            }))
            {
                MasterBindingContext.SetMessage("Diverse assistent er sendt", true);
            }
            else
            {
                MasterBindingContext.SetMessage("Der skete en fejl i forbindelse med afsendelse af Diverse assistent", false);
            }

            MasterBindingContext.IsLoading = false;
            MasterPage.GoTo(new Views.RootListPage(), true);
        });

        /// <summary>
        /// Turns the chosen list entry into the text that is sent. Only the "Andet" entry takes in
        /// the free-text Remarks.
        /// </summary>
        private string GetRemarkString()
        {
            // Example: with "Andet" chosen and Remarks "kursus" the result is "Andet: kursus". An
            // empty Remarks gives "Andet: ".
            if (RemarkAsStr == "Andet") return "Andet: " + Remarks;
            return RemarkAsStr;
        }

        /// <summary>
        /// Interpolation turns a null SelectedRemark or a null Value into "" instead of throwing.
        /// </summary>
        public string RemarkAsStr => $"{SelectedRemark?.Value}";

        /// <summary>
        /// The form is valid only when a type with a non-empty Value is chosen, remarks are filled
        /// in if ShowRemarks is set, and TimeInMinutes is not empty. Example: picking "Andet" with
        /// ShowRemarks true and empty Remarks stays invalid.
        /// </summary>
        public override bool IsValid => ((!string.IsNullOrEmpty(SelectedRemark?.Value?.ToString()) && !(ShowRemarks && string.IsNullOrEmpty(Remarks))) && !string.IsNullOrEmpty(TimeInMinutes));




    }

    /// <summary>
    /// Same remark-list design as the assistant form, but tied to a real CHR and with its own list
    /// of correction types.
    /// </summary>
    public class VariousOnCHRViewModel : CHRAndTimeAndIllnessReplacerAndRemarkListFormModel
    {

        public VariousOnCHRViewModel()
        {
            // As in the assistant form, the prompt entry has an empty Value and every other Value
            // equals its Key.
            RemarkList = new KeyValueModel[]
            {
                new KeyValueModel() { Key = "Vælg type", Value = ""},
                new KeyValueModel() { Key = "Arbejde/rettelser i DMS", Value = "Arbejde/rettelser i DMS" },
                new KeyValueModel() { Key = "Arbejde/rettelser i Multilink", Value = "Arbejde/rettelser i Multilink" },
                new KeyValueModel() { Key = "Ekstraordinær Scanning", Value = "Ekstraordinær Scanning" },
                new KeyValueModel() { Key = "Ekstraordinær Vask af udstyr", Value = "Ekstraordinær Vask af udstyr" },
                new KeyValueModel() { Key = "Andet", Value = "Andet" }
            };

            // The form starts on the prompt entry, so RemarkAsStr is "" until the user chooses a
            // type.
            SelectedRemark = RemarkList[0];
        }

        public RelayCommand SendCommand => new RelayCommand(async () =>
        {
            MasterBindingContext.IsLoading = true;
            // Read before the record is built, so Message and TorvivioMessage get the same text.
            var remarkStr = GetRemarkString();
            var sendData = new SendData();

            sendData.UID = Guid.NewGuid().ToString();
            sendData.FunctionType = "9WorkAtHome";
            sendData.Approved = false;
            // Unlike the assistant form, this one sends the CHR entered on the form.
            sendData.CHR = CHR;
            sendData.FuelVolumen = 0;
            sendData.FullTank = false;
            sendData.IllnessReplacement = IllnessReplacer;
            sendData.InfoType = TelleBex.Base.Models.InfoTypes.BELNEBEXInfo;
            sendData.Message = remarkStr;
            sendData.InternalRemark = InternalRemark;
            sendData.NumberOfSamples = 0;
            sendData.Rate = 1;
            sendData.Time = Convert.ToDouble(TimeInMinutes);
            sendData.TimeStamp = DateAndTime;
            sendData.TorvivioMessage = $"Diverse rettelser på CHR, CHR:{CHR}, Tid:{TimeInMinutes}min ," + remarkStr;

            if (await SendBelnebexInfoByInfoType(sendData))
            {
                MasterBindingContext.SetMessage("Diverse rettelser på CHR er sendt", true);
            }
            else
            {
                MasterBindingContext.SetMessage("Der skete en fejl i forbindelse med afsendelse af Diverse rettelser på CHR", false);
            }

            MasterBindingContext.IsLoading = false;
            MasterPage.GoTo(new Views.RootListPage(), true);
        });

        /// <summary>
        /// Same rule as the assistant form: "Andet" gets "Andet: " plus Remarks, and any other
        /// choice is sent as its Value.
        /// </summary>
        private string GetRemarkString()
        {
            if (RemarkAsStr == "Andet") return "Andet: " + Remarks;
            return RemarkAsStr;
        }

        /// <summary>
        /// Gives "" when nothing or the prompt entry is selected.
        /// </summary>
        public string RemarkAsStr => $"{SelectedRemark?.Value}";


    }

    /// <summary>
    /// Vehicle service time with remarks and no CHR.
    /// </summary>
    public class VehicleServiceViewModel : TimeAndRemarksFormModel
    {
        public RelayCommand SendCommand => new RelayCommand(async () =>
        {
            MasterBindingContext.IsLoading = true;

            // CHR is the fixed "0" and IllnessReplacement is always false. The summary has the
            // form "Service, CHR:0, Tid:…min ,remark".
            if (await SendBelnebexInfoByInfoType(new SendData()
            {
                UID = Guid.NewGuid().ToString(),
                FunctionType = "1Car",
                Approved = false,
                CHR = "0",
                FuelVolumen = 0,
                FullTank = false,
                IllnessReplacement = false,
                InfoType = TelleBex.Base.Models.InfoTypes.BELNEBEXInfo,
                Message = Remarks,
                InternalRemark = InternalRemark,
                NumberOfSamples = 0,
                Rate = 1,
                Time = Convert.ToDouble(TimeInMinutes),
                TimeStamp = DateAndTime,
                TorvivioMessage = $"Service, CHR:0, Tid:{TimeInMinutes}min ," + Remarks
            }))
            {
                MasterBindingContext.SetMessage("Service er sendt", true);
            }
            else
            {
                MasterBindingContext.SetMessage("Der skete en fejl i forbindelse med afsendelse af Service", false);
            }

            MasterBindingContext.IsLoading = false;
            MasterPage.GoTo(new Views.RootListPage(), true);
        });


    }

    /// <summary>
    /// Fuel purchase: sends kilometres, litres, full-tank flag, card type and location in place of
    /// time.
    /// </summary>
    public class VehicleTankingViewModel : TankingFormModel
    {
        public RelayCommand SendCommand => new RelayCommand(async () =>
        {
            MasterBindingContext.IsLoading = true;

            var sendData = new SendData();

            sendData.UID = Guid.NewGuid().ToString();
            sendData.FunctionType = "7Main";
            sendData.Approved = false;
            // Tanking is not tied to a CHR, so CHR is null here, not the "0" used by the other
            // forms without a CHR.
            sendData.CHR = null;
            sendData.CurrentKM = Km;
            sendData.FuelBrand = CardType;
            sendData.FuelLocation = Location;
            sendData.FuelVolumen = Convert.ToDouble(Liters);
            sendData.FullTank = FullTank;
            sendData.IllnessReplacement = false;
            // This is the only form that sends TankingInfo. Every other form sends BELNEBEXInfo, so
            // the send path picks its handling from this value.
            sendData.InfoType = TelleBex.Base.Models.InfoTypes.TankingInfo;
            sendData.Message = Remarks;
            sendData.InternalRemark = InternalRemark;
            sendData.NumberOfSamples = 0;
            // Rate and Time are both 0 because this record holds fuel, not time.
            sendData.Rate = 0;
            sendData.Time = 0;
            sendData.TimeStamp = DateAndTime;
            // Every field is concatenated in a fixed order, and the flag becomes Ja or Nej.
            // Example: Km 1200, Liters 40, FullTank true gives "Km:1200 Liter:40 FullTank: Ja
            // Kort:… Sted:… Bemærkning:…".
            sendData.TorvivioMessage = "Km:" + Km + " Liter:" + Liters + " FullTank: " + (FullTank ? "Ja" : "Nej") + " Kort:" + CardType + " Sted:" + Location + " Bemærkning:" + Remarks;

            if (await SendBelnebexInfoByInfoType(sendData))
            {
                MasterBindingContext.SetMessage("Tankning er sendt", true);
            }
            else
            {
                MasterBindingContext.SetMessage("Der skete en fejl i forbindelse med afsendelse af Tankning", false);
            }

            MasterBindingContext.IsLoading = false;
            MasterPage.GoTo(new Views.RootListPage(), true);

        });


    }

    /// <summary>
    /// Waiting time or stops without a CHR, with remarks and the illness-replacement flag.
    /// </summary>
    public class WaitTimeAndStopViewModel : TimeAndIllnessReplacerAndRemarksFormModel
    {
        public RelayCommand SendCommand => new RelayCommand(async () =>
        {
            MasterBindingContext.IsLoading = true;

            // CHR is the fixed "0". Rate is fixed at 1, since this form has no LowRate option.
            if (await SendBelnebexInfoByInfoType(new SendData()
            {
                UID = Guid.NewGuid().ToString(),
                FunctionType = "7Other",
                Approved = false,
                CHR = "0",
                FuelVolumen = 0,
                FullTank = false,
                IllnessReplacement = IllnessReplacer,
                InfoType = TelleBex.Base.Models.InfoTypes.BELNEBEXInfo,
                Message = Remarks,
                InternalRemark = InternalRemark,
                NumberOfSamples = 0,
                Rate = 1,
                Time = Convert.ToDouble(TimeInMinutes),
                TimeStamp = DateAndTime,
                TorvivioMessage = $"Vente tid / Stop, CHR:0, Tid:{TimeInMinutes}min ," + Remarks
            }))
            {
                MasterBindingContext.SetMessage("Vente tid / Stop er sendt", true);
            }
            else
            {
                MasterBindingContext.SetMessage("Der skete en fejl i forbindelse med afsendelse af Vente tid / Stop", false);
            }

            MasterBindingContext.IsLoading = false;
            MasterPage.GoTo(new Views.RootListPage(), true);
        });

    }

    /// <summary>
    /// Washing, cleaning or waiting time on a CHR, with remarks and the illness-replacement flag.
    /// </summary>
    public class WashingAndCleaningWaittimeViewModel : CHRAndTimeAndIllnessReplacerAndRemarksFormModel
    {
        public WashingAndCleaningWaittimeViewModel()
        {
            ShowDateAndTimeSelection = true;
        }
        public RelayCommand SendCommand => new RelayCommand(async () =>
        {
            MasterBindingContext.IsLoading = true;

            var sendData = new SendData();

            sendData.UID = Guid.NewGuid().ToString();
            // FunctionType is sent exactly as written, and the send path receives only this code
            // to tell the record types apart.
            sendData.FunctionType = "1WaightTime";
            sendData.Approved = false;
            sendData.CHR = CHR;
            sendData.FuelVolumen = 0;
            sendData.FullTank = false;
            sendData.IllnessReplacement = IllnessReplacer;
            sendData.InfoType = TelleBex.Base.Models.InfoTypes.BELNEBEXInfo;
            sendData.Message = Remarks;
            sendData.InternalRemark = InternalRemark;
            sendData.NumberOfSamples = 0;
            sendData.Rate = 1;
            // Minutes come from the form as in the other timed records. Empty input gives 0 only
            // if TimeInMinutes is a null string; text that is not a number throws.
            sendData.Time = Convert.ToDouble(TimeInMinutes);
            sendData.TimeStamp = DateAndTime;
            sendData.TorvivioMessage = $"Vask og rengøring/ventetid, CHR:{CHR}, Tid:{TimeInMinutes}min ," + Remarks;

            if (await SendBelnebexInfoByInfoType(sendData))
            {
                MasterBindingContext.SetMessage("Vask og rengøring/ventetid er sendt", true);
            }
            else
            {
                MasterBindingContext.SetMessage("Der skete en fejl i forbindelse med afsendelse af Vask og rengøring/ventetid", false);
            }

            MasterBindingContext.IsLoading = false;
            MasterPage.GoTo(new Views.RootListPage(), true);
        });
    }
}
