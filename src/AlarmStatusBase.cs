/*
 * Base for a product's alarm status: it holds the raw status byte, and each subclass parses a byte
 * into a status and tells whether that status is an alarm.
 */
using LogParser.Interfaces;

namespace LogParser.Domain
{
    public abstract class AlarmStatusBase : IAlarmStatus
    {
        protected AlarmStatusBase()
        {
        }

        protected AlarmStatusBase(byte code)
        {
            AlarmStatusCode = code;
        }

        public byte AlarmStatusCode { get; set; }

        public abstract IAlarmStatus Parse(byte code);

        public abstract bool IsAlarm();
    }
}
