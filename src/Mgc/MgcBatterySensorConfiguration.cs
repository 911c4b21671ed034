/*
 * Describes the battery channel as a sensor configuration with no options and a single voltage
 * reading shown to three decimals. ParseReadings requires exactly 3 bytes and fills a fresh
 * instance through the base class.
 */
using System;
using System.Collections.Generic;
using LogParser.Interfaces;

namespace LogParser.Domain.Mgc
{
    public class MgcBatterySensorConfiguration : SensorConfigurationBase
    {
        private const MgcSensorType SENSOR_TYPE = MgcSensorType.Battery;
        private const string SENSOR_NAME = "Battery";
        private const int OPTIONS_LENGTH = 2;
        private const int READINGS_LENGTH = 3;

        // Required by IL2CPP
        public MgcBatterySensorConfiguration()
            : base((int)SENSOR_TYPE, SENSOR_NAME, new MgcAlarmStatus(), false, false, true, String.Empty, String.Empty, String.Empty)
        {
            Reading reading = new Reading(0, "Volts", "0.000");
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
        /// The data is neither checked nor read, so any input, even null, yields a fresh default
        /// instance.
        /// </summary>
        public override ISensorConfiguration ParseOptions(byte[] data)
        {
            // Battery does not have options.
            return new MgcBatterySensorConfiguration();
        }

        public override ISensorConfiguration ParseReadings(byte[] data)
        {
            // Anything but exactly 3 bytes throws a message-less ArgumentException before the base
            // parser sees the data.
            if (data.Length != READINGS_LENGTH)
            {
                throw new ArgumentException();
            }
            MgcBatterySensorConfiguration batterySensorOptions = new MgcBatterySensorConfiguration();
            return ParseReadings(batterySensorOptions, data);
        }
    }
}
