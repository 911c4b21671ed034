/*
 * Named numeric options, each tied by its Index to a two-byte slot of a sensor's options block;
 * option parsing writes Value and ToString prints it as a number. The two factory methods build
 * the lists that gas sensors share, the standard eight and the four TWA/STEL ones. Each call
 * returns new instances, so every sensor that calls them gets its own options.
 */
using System.Collections.Generic;
using LogParser.Interfaces;

namespace LogParser.Domain
{
    /// <summary>
    /// A two-byte value of a sensor's options block; Index is its place after the flag word.
    /// </summary>
    public class NumericOption : INumericOption
    {
        public NumericOption(string name, int index)
        {
            Name = name;
            Index = index;
        }

        public string Name { get; private set; }

        public int Index { get; private set; }

        public int Value { get; set; }

        public override string ToString()
        {
            return Value.ToString();
        }

        public static List<INumericOption> GenerateStandardSensorNumericOptions()
        {
            // Index i maps to bytes 2+2i and 3+2i, so Sensitivity at index 7 reads bytes 16-17.
            return new List<INumericOption>
            {
                new NumericOption("Low Alarm", 0),
                new NumericOption("High Alarm", 1),
                new NumericOption("Cal Gas", 2),
                new NumericOption("Cal Interval", 3),
                new NumericOption("Bump Interval", 4),
                new NumericOption("Zero Raw", 5),
                new NumericOption("Span Raw", 6),
                new NumericOption("Sensitivity", 7),
            };
        }

        /// <summary>
        /// Follow the standard options, so their indices start at 8.
        /// </summary>
        public static List<INumericOption> GenerateTwaStelSensorNumericOptions()
        {
            // With indices 8-11, STEL Period lands on bytes 24-25: bytes 0x2C, 0x01 there read as
            // 0x012C = 300.
            return new List<INumericOption>
            {
                new NumericOption("TWA Alarm", 8),
                new NumericOption("STEL Alarm", 9),
                new NumericOption("TWA Period", 10),
                new NumericOption("STEL Period", 11),
            };
        }
    }
}
