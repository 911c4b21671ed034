/*
 * Alarm status codes of the pump product: the Mgc codes in the same order, plus Testing at 13.
 */
namespace LogParser.Domain.MgcPump
{
    public enum MgcPumpAlarmStatusEnum
    {
        NoAlarm,
        Spanning,
        ErrorAlarm,
        ErrorAlarmAcknowledged,
        WarmingUp,
        LowBat,
        TwaAlarm,
        StelAlarm,
        LowAlarm,
        LowAlarmAcknowledged,
        HighAlarm,
        MultiAlarm,
        Charging,
        Testing
    }
}
