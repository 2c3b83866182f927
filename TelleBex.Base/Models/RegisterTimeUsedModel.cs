/*
 * RegisterTimeUsedModel carries time, rate, sample count and illness-replacement input, and holds
 * the chosen option as a SelectedType, which pairs a selection flag with a name and content.
 */
namespace TelleBex.Base.Models
{
    public class RegisterTimeUsedModel
    {
        public string CHR { get; set; }
        /// <summary>
        /// A double, matching SendData.Time, which SendManagerInfoV3 posts.
        /// </summary>
        public double Time { get; set; }
        public string Message { get; set; }
        public string Header { get; set; }
        public int Rate { get; set; }
        public string FunctionType { get; set; }
        public bool ShowTypes { get; set; }
        public SelectedType SelectedType { get; set; }
        public bool IsSample { get; set; }
        public int NumberOfSamples { get; set; }
        public bool IllnessReplacement { get; set; }
    }

    public class SelectedType
    {
        public bool IsSelected { get; set; }
        public string Name { get; set; }
        public string Content { get; set; }
    }
}
