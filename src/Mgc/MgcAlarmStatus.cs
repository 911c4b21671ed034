/*
 * Wraps a single MGC status byte and reads it through MgcAlarmStatusEnum. This decides whether the
 * status is an alarm and what display text it gets. Parse lets one instance create others from raw
 * codes.
 */
using LogParser.Interfaces;

namespace LogParser.Domain.Mgc
{
    public class MgcAlarmStatus : AlarmStatusBase
    {
        // Required by IL2CPP.
        public MgcAlarmStatus() : base() { }

        public MgcAlarmStatus(byte code)
            : base(code)
        {
        }

        /// <summary>
        /// Ignores this instance's own code and returns a new status built from the given byte, so
        /// a default instance can act as a factory.
        /// </summary>
        public override IAlarmStatus Parse(byte code)
        {
            return new MgcAlarmStatus(code);
        }

        public MgcAlarmStatusEnum AlarmStatus
        {
            // Any byte casts to the enum, including values with no named member, and those fall to
            // the default case of ToString.
            get { return (MgcAlarmStatusEnum)AlarmStatusCode; }
            set { AlarmStatusCode = (byte)value; }
        }

        public override bool IsAlarm()
        {
            MgcAlarmStatusEnum mgcAlarmStatus = AlarmStatus;
            // Every state except these four counts as an alarm, including codes with no enum
            // member.
            return mgcAlarmStatus != MgcAlarmStatusEnum.NoAlarm
                && mgcAlarmStatus != MgcAlarmStatusEnum.Spanning
                && mgcAlarmStatus != MgcAlarmStatusEnum.Charging
                && mgcAlarmStatus != MgcAlarmStatusEnum.WarmingUp;
        }

        public override string ToString()
        {
            switch (AlarmStatus)
            {
                // NoAlarm, WarmingUp and unnamed codes give an empty string, so only notable
                // states produce text.
                case MgcAlarmStatusEnum.NoAlarm: return string.Empty;
                case MgcAlarmStatusEnum.Spanning: return "Spanning";
                case MgcAlarmStatusEnum.ErrorAlarm: return "Error Alarm";
                case MgcAlarmStatusEnum.ErrorAlarmAcknowledged: return "Error Alarm Acknowledged";
                case MgcAlarmStatusEnum.WarmingUp: return string.Empty;
                case MgcAlarmStatusEnum.LowBat: return "Low Battery";
                case MgcAlarmStatusEnum.TwaAlarm: return "TWA Alarm";
                case MgcAlarmStatusEnum.StelAlarm: return "STEL Alarm";
                case MgcAlarmStatusEnum.LowAlarm: return "LOW Alarm";
                case MgcAlarmStatusEnum.LowAlarmAcknowledged: return "LOW Alarm Acknowledged";
                case MgcAlarmStatusEnum.HighAlarm: return "HIGH Alarm";
                case MgcAlarmStatusEnum.MultiAlarm: return "MULTI Alarm";
                case MgcAlarmStatusEnum.Charging: return "Charging";
                default: return string.Empty;
            }
        }
    }
}
