/*
 * Wraps a one-byte pump alarm code held by the base class and exposes it as an enum, a yes/no
 * alarm answer and display text. Parse builds a new instance from a code instead of changing this
 * one.
 */
using LogParser.Interfaces;
using System;

namespace LogParser.Domain.MgcPump
{
    public class MgcPumpAlarmStatus : AlarmStatusBase
    {
        public MgcPumpAlarmStatus() : base() { }
        public MgcPumpAlarmStatus(byte code) : base(code) { }



        public override IAlarmStatus Parse(byte code)
        {
            return new MgcPumpAlarmStatus(code);
        }



        /// <summary>
        /// Reads and writes the same byte as AlarmStatusCode. A byte with no named member comes
        /// back as an unnamed enum value.
        /// </summary>
        public MgcPumpAlarmStatusEnum AlarmStatus
        {
            get
            {
                return ((MgcPumpAlarmStatusEnum)AlarmStatusCode);
            }
            set
            {
                AlarmStatusCode = (byte)value;
            }
        }

        public override bool IsAlarm()
        {
            MgcPumpAlarmStatusEnum mgcPumpAlarmStatus = AlarmStatus;
            // Five states count as not alarming. Every other code returns true, including bytes
            // with no named member.
            return (mgcPumpAlarmStatus != MgcPumpAlarmStatusEnum.NoAlarm
                    && mgcPumpAlarmStatus != MgcPumpAlarmStatusEnum.Spanning
                    && mgcPumpAlarmStatus != MgcPumpAlarmStatusEnum.Charging
                    && mgcPumpAlarmStatus != MgcPumpAlarmStatusEnum.WarmingUp
                    && mgcPumpAlarmStatus != MgcPumpAlarmStatusEnum.Testing);
        }

        /// <summary>
        /// The text depends only on the current code; an instance made with the parameterless
        /// constructor shows whatever code the base class starts with.
        /// </summary>
        public override string ToString()
        {
            switch (AlarmStatus)
            {
                // NoAlarm, WarmingUp and unlisted codes give an empty string. Spanning, Testing
                // and Charging are also non-alarms but still produce text.
                case MgcPumpAlarmStatusEnum.NoAlarm: return String.Empty;
                case MgcPumpAlarmStatusEnum.Spanning: return "Spanning";
                case MgcPumpAlarmStatusEnum.ErrorAlarm: return "Error Alarm";
                case MgcPumpAlarmStatusEnum.ErrorAlarmAcknowledged: return "Error Alarm Acknowledged";
                case MgcPumpAlarmStatusEnum.WarmingUp: return String.Empty;
                case MgcPumpAlarmStatusEnum.LowBat: return "Low Battery";
                case MgcPumpAlarmStatusEnum.Testing: return "Testing";
                case MgcPumpAlarmStatusEnum.TwaAlarm: return "TWA Alarm";
                case MgcPumpAlarmStatusEnum.StelAlarm: return "STEL Alarm";
                case MgcPumpAlarmStatusEnum.LowAlarm: return "LOW Alarm";
                case MgcPumpAlarmStatusEnum.LowAlarmAcknowledged: return "LOW Alarm Acknowledged";
                case MgcPumpAlarmStatusEnum.HighAlarm: return "HIGH Alarm";
                case MgcPumpAlarmStatusEnum.MultiAlarm: return "MULTI Alarm";
                case MgcPumpAlarmStatusEnum.Charging: return "Charging";
                default: return String.Empty;
            }
        }
    }
}
