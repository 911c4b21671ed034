/*
 * Describes the H2S sensor with ppm units. It has one flag option, the standard numeric options
 * plus the TWA/STEL ones, and the standard readings. Option blocks must be exactly 26 bytes and
 * reading blocks 7 bytes. Valid data is parsed by the base class into a newly built instance,
 * never into this one, and that instance is returned.
 */
using System;
using System.Collections.Generic;
using LogParser.Interfaces;

namespace LogParser.Domain.Mgc
{
    public class MgcH2SSensorConfiguration : SensorConfigurationBase
    {
        private const MgcSensorType SENSOR_TYPE = MgcSensorType.H2S;
        private const string SENSOR_NAME = "H2S";
        private const int OPTIONS_LENGTH = 26;
        private const int READINGS_LENGTH = 7;

        // Required by IL2CPP
        public MgcH2SSensorConfiguration()
            : base((int)SENSOR_TYPE, SENSOR_NAME, new MgcAlarmStatus(), true, true, false, "ppm", "mv", "nA/ppm")
        {
            // Environment.NewLine inside the label splits it over two lines when shown.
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
            // A size mismatch throws a message-less ArgumentException before any byte is read.
            if (data.Length != OPTIONS_LENGTH)
            {
                throw new ArgumentException();
            }
            MgcH2SSensorConfiguration sensorOptions = new MgcH2SSensorConfiguration();
            return ParseOptions(sensorOptions, data);
        }

        public override ISensorConfiguration ParseReadings(byte[] data)
        {
            if (data.Length != READINGS_LENGTH)
            {
                throw new ArgumentException();
            }
            MgcH2SSensorConfiguration sensorOptions = new MgcH2SSensorConfiguration();
            return ParseReadings(sensorOptions, data);
        }
    }
}
