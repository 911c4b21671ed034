/*
 * Describes the LEL sensor with %LEL units. It has three flag options and the standard numeric
 * options, without TWA/STEL ones, plus one %LEL reading shown to one decimal. Option blocks must
 * be 18 bytes and reading blocks 3 bytes, or ArgumentException is thrown. Valid data fills a fresh
 * instance through the base class parsers.
 */
using System;
using System.Collections.Generic;
using LogParser.Interfaces;

namespace LogParser.Domain.Mgc
{
    public class MgcLelSensorConfiguration : SensorConfigurationBase
    {
        private const MgcSensorType SENSOR_TYPE = MgcSensorType.LEL;
        private const string SENSOR_NAME = "LEL";
        private const int OPTIONS_LENGTH = 18;
        private const int READINGS_LENGTH = 3;

        // Required by IL2CPP
        public MgcLelSensorConfiguration()
            : base((int)SENSOR_TYPE, SENSOR_NAME, new MgcAlarmStatus(), true, true, false, "%LEL", "mv", "uV/%CH4")
        {
            FlagOption disabled = new FlagOption(String.Format("Sensor{0}Disabled", Environment.NewLine), 0x00);
            // Of the three flags, only Digital is built with a third argument, passed as true.
            FlagOption digital = new FlagOption("Digital", 0x0f, true);
            FlagOption mshaModeENUS = new FlagOption(String.Format("MSHA{0}Mode", Environment.NewLine), 0x05);
            SetFlagOptions(new List<IFlagOption> { disabled, digital, mshaModeENUS });
            SetNumericOptions(NumericOption.GenerateStandardSensorNumericOptions());
            Reading reading = new Reading(0, "%LEL", "0.0");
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

        /// <summary>
        /// Wrong-sized input throws before a new instance is created or parsed.
        /// </summary>
        public override ISensorConfiguration ParseOptions(byte[] data)
        {
            if (data.Length != OPTIONS_LENGTH)
            {
                throw new ArgumentException();
            }
            MgcLelSensorConfiguration sensorOptions = new MgcLelSensorConfiguration();
            return ParseOptions(sensorOptions, data);
        }

        public override ISensorConfiguration ParseReadings(byte[] data)
        {
            if (data.Length != READINGS_LENGTH)
            {
                throw new ArgumentException();
            }
            MgcLelSensorConfiguration sensorOptions = new MgcLelSensorConfiguration();
            return ParseReadings(sensorOptions, data);
        }
    }
}
