/*
 * Describes the pump itself as a sensor with no options, an empty reading list and a 1-byte
 * reading block. ParseOptions ignores its input and matches an option size of 0. ParseReadings
 * requires exactly 1 byte and returns the base overload's result for a fresh instance.
 */
using System;
using System.Collections.Generic;
using LogParser.Interfaces;

namespace LogParser.Domain.MgcPump
{
    public class MgcPumpSensorConfiguration : SensorConfigurationBase
    {
        const MgcPumpSensorType SENSOR_TYPE = MgcPumpSensorType.Pump;
        const string SENSOR_NAME = "Pump";
        const int OPTIONS_LENGTH = 0;
        const int READINGS_LENGTH = 1;


        public MgcPumpSensorConfiguration()
            : base(Convert.ToInt32(SENSOR_TYPE), SENSOR_NAME, new MgcPumpAlarmStatus(), true, false, false, String.Empty, String.Empty, String.Empty)
        {
            // The reading list is set explicitly but left empty.
            SetReadings(new List<IReading>());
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
            return new MgcPumpSensorConfiguration();
        }

        public override ISensorConfiguration ParseReadings(byte[] data)
        {
            if (data.Length != READINGS_LENGTH)
                throw new System.ArgumentException();

            MgcPumpSensorConfiguration sensor = new MgcPumpSensorConfiguration();
            return ParseReadings(sensor, data);
        }
    }
}
