/*
 * A sensor reading that ParseReadings fills from the signed two-byte slot at 1+2·Index. The
 * decimal places in Format set both the power of ten the raw value is divided by and how ToString
 * prints the result.
 */
using System.Collections.Generic;
using System.Globalization;
using LogParser.Interfaces;

namespace LogParser.Domain
{
    /// <summary>
    /// A sensor reading; Format also sets its scale, one decimal digit a power of ten.
    /// </summary>
    public class Reading : IReading
    {
        public Reading(int index, string units, string format)
        {
            Index = index;
            Units = units;
            Format = format;
        }

        public int Index { get; private set; }

        public string Units { get; private set; }

        public string Format { get; private set; }

        public double Value { get; set; }

        public override string ToString()
        {
            // Invariant culture keeps the decimal separator a dot whatever the machine's locale,
            // e.g. "12.5 %LEL".
            return Value.ToString(Format, CultureInfo.InvariantCulture) + " " + Units;
        }

        public static List<IReading> GenerateStandardSensorReadings()
        {
            // All three use format "0", so raw values are whole ppm: raw 25 prints as "25 ppm".
            return new List<IReading>
            {
                new Reading(0, "ppm", "0"),
                new Reading(1, "ppm TWA", "0"),
                new Reading(2, "ppm STEL", "0"),
            };
        }
    }
}
