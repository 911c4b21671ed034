/*
 * Alarm status contract: the raw code, parsing a code into a status, and whether it is an alarm.
 */
namespace LogParser.Interfaces
{
    public interface IAlarmStatus
    {
        byte AlarmStatusCode { get; }
        IAlarmStatus Parse(byte code);
        bool IsAlarm();
    }
}
