/*
 * Alarm status codes of the Mgc product, numbered from 0 in declaration order, so status byte 10
 * is HighAlarm.
 */
namespace LogParser.Domain.Mgc
{
    public enum MgcAlarmStatusEnum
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
        Charging
    }
}
