/*
 * A sensor's flags, numeric options, readings and alarm status, along with the byte lengths of its
 * blocks; ParseOptions and ParseReadings each read a raw block and return a configuration that
 * holds the parsed values.
 */
using System.Collections.Generic;

namespace LogParser.Interfaces
{
    public interface ISensorConfiguration
    {
        int SensorType { get; }
        string Name { get; }
        IAlarmStatus ReadingAlarmStatus { get; set; }
        IList<IFlagOption> FlagOptions { get; }
        IList<INumericOption> NumericOptions { get; }
        IList<IReading> Readings { get; }
        int OptionsLength { get; }
        int ReadingsLength { get; }
        ISensorConfiguration ParseOptions(byte[] data);
        ISensorConfiguration ParseReadings(byte[] data);
    }
}
