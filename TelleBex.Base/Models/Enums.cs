/*
 * Enums with explicit values: MessageType starts at 0 and InfoTypes at 1, so default(InfoTypes)
 * matches no named member.
 */
namespace TelleBex.Base.Models
{
    public enum MessageType
    {
        TextMessage = 0,
        Status = 1,
        TourStatus = 2,
        Delevery = 3,
        Approval = 4
    }

    public enum InfoTypes
    {
        TimeCHRInfo=1,
        TankingInfo =2,
        Aproval=3,
        Status=4,
        PrivateVisit = 5,
        BELNEBEXInfo = 6,
        BELNEBEXDayInfo = 7,
        Auto = 8,
        Send = 9
    }

}
