/*
 * Describes the O2 sensor with one flag option, the standard numeric options and a single %O2
 * reading shown to one decimal; its second unit string is empty. Options must be 18 bytes and
 * readings 3 bytes, or ArgumentException is thrown. Valid data fills a fresh instance through the
 * base parsers.
 */
using System;
using System.Collections.Generic;
using LogParser.Interfaces;

namespace LogParser.Domain.Mgc
{
    public class MgcO2SensorConfiguration : SensorConfigurationBase
    {
        private const MgcSensorType SENSOR_TYPE = MgcSensorType.O2;
        private const string SENSOR_NAME = "O2";
        private const int OPTIONS_LENGTH = 18;
        private const int READINGS_LENGTH = 3;

        // Required by IL2CPP
        public MgcO2SensorConfiguration()
            : base((int)SENSOR_TYPE, SENSOR_NAME, new MgcAlarmStatus(), true, true, false, "%O2", string.Empty, "uA/%02")
        {
            // The label embeds Environment.NewLine, so it displays on two lines.
            FlagOption disabled = new FlagOption(String.Format("Sensor{0}Disabled", Environment.NewLine), 0x00);
            SetFlagOptions(new List<IFlagOption> { disabled });
            SetNumericOptions(NumericOption.GenerateStandardSensorNumericOptions());
            Reading reading = new Reading(0, "%O2", "0.0");
            SetReadings(new List<IReading> { reading });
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
            // The size check comes first, so malformed blocks never reach the base parser.
            if (data.Length != OPTIONS_LENGTH)
            {
                throw new ArgumentException();
            }
            MgcO2SensorConfiguration sensorOptions = new MgcO2SensorConfiguration();
            return ParseOptions(sensorOptions, data);
        }

        public override ISensorConfiguration ParseReadings(byte[] data)
        {
            if (data.Length != READINGS_LENGTH)
            {
                throw new ArgumentException();
            }
            MgcO2SensorConfiguration sensorOptions = new MgcO2SensorConfiguration();
            return ParseReadings(sensorOptions, data);
        }
    }
}
