/*
 * Defines a log-file header type as a one-character code plus a description, and exposes five
 * shared read-only instances, one for each log kind, for callers to use directly.
 */
using LogParser.Interfaces;

namespace LogParser.Domain
{
    public static class LogFileHeaderTypeFactory
    {
        /// <summary>
        /// Static readonly fields are built once, on first use of the class, and every caller
        /// shares the same instances.
        /// </summary>
        public static readonly LogFileHeaderType BumpEventLogHeader = new LogFileHeaderType('B', "Bump event log");
        public static readonly LogFileHeaderType CalibrationLogHeader = new LogFileHeaderType('C', "Calibration log");
        public static readonly LogFileHeaderType DataLogHeader = new LogFileHeaderType('D', "Data log");
        public static readonly LogFileHeaderType EventLogHeader = new LogFileHeaderType('E', "Event log");
        public static readonly LogFileHeaderType ConfigLogHeader = new LogFileHeaderType('X', "Config log");
    }

    public class LogFileHeaderType : ILogFileHeader
    {
        public LogFileHeaderType(char headerCode, string description)
        {
            Code = headerCode;
            Description = description;
        }

        public char Code { get; private set; }

        public string Description { get; private set; }
    }
}
