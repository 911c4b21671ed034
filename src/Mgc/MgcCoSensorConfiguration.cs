/*
 * Describes the CO sensor. It has one flag option, the standard numeric options plus the TWA/STEL
 * ones, the standard readings and ppm units. ParseOptions accepts only 26 bytes and ParseReadings
 * only 7. Each passes a newly built instance, never this one, to the base class parser and returns
 * its result.
 */
using System;
using System.Collections.Generic;
using LogParser.Interfaces;

namespace LogParser.Domain.Mgc
{
    public class MgcCoSensorConfiguration : SensorConfigurationBase
    {
        private const MgcSensorType SENSOR_TYPE = MgcSensorType.CO;
        private const string SENSOR_NAME = "CO";
        private const int OPTIONS_LENGTH = 26;
        private const int READINGS_LENGTH = 7;

        // Required by IL2CPP
        public MgcCoSensorConfiguration()
            : base((int)SENSOR_TYPE, SENSOR_NAME, new MgcAlarmStatus(), true, true, false, "ppm", "mv", "nA/ppm")
        {
            // The label embeds Environment.NewLine, so it renders on two lines.
            FlagOption disabled = new FlagOption(String.Format("Sensor{0}Disabled", Environment.NewLine), 0x00);
            SetFlagOptions(new List<IFlagOption> { disabled });
            SetNumericOptions(NumericOption.GenerateStandardSensorNumericOptions());
            AddNumericOptions(NumericOption.GenerateTwaStelSensorNumericOptions());
            SetReadings(Reading.GenerateStandardSensorReadings());
        }

        public override int OptionsLength
        {
            get { return OPTIONS_LENGTH; }
        }

        public override int ReadingsLength
        {
            get { return READINGS_LENGTH; }
        }

        public override ISensorConfiguration ParseOptions(byte[] data)
        {
            // The length check runs before any parsing, and a wrong size throws ArgumentException
            // with no message.
            if (data.Length != OPTIONS_LENGTH)
            {
                throw new ArgumentException();
            }
            MgcCoSensorConfiguration sensorOptions = new MgcCoSensorConfiguration();
            return ParseOptions(sensorOptions, data);
        }

        public override ISensorConfiguration ParseReadings(byte[] data)
        {
            if (data.Length != READINGS_LENGTH)
            {
                throw new ArgumentException();
            }
            MgcCoSensorConfiguration sensorOptions = new MgcCoSensorConfiguration();
            return ParseReadings(sensorOptions, data);
        }
    }
}
