/*
 * Describes the Mgc temperature sensor: its type code, its name, one reading in deg C, and the
 * block sizes the log parser reports for it. Parsing never changes the receiver. Each call builds
 * a fresh default instance, and only readings pass their bytes on to the base class.
 */
using System;
using System.Collections.Generic;
using LogParser.Interfaces;

namespace LogParser.Domain.Mgc
{
    public class MgcTemperatureSensorConfiguration : SensorConfigurationBase
    {

        const MgcSensorType SENSOR_TYPE = MgcSensorType.Temperature;
        const string SENSOR_NAME = "Temp";
        const int OPTIONS_LENGTH = 2;
        const int READINGS_LENGTH = 3;


        public MgcTemperatureSensorConfiguration()
            : base(Convert.ToInt32(SENSOR_TYPE), SENSOR_NAME, new MgcAlarmStatus(), false, false, false, String.Empty, String.Empty, String.Empty)
        {
            // Reading index 0 is the one reading this sensor sets up.
            Reading r00 = new Reading(0, "deg C", "0");
            SetReadings(new List<IReading>() { r00 });                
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
            // The option bytes are not read, so the result is a default instance for any input.
            return new MgcTemperatureSensorConfiguration();
        }

        public override ISensorConfiguration ParseReadings(byte[] data)
        {
            // Only a 3-byte block is accepted; any other length throws ArgumentException, and a
            // null array throws NullReferenceException here.
            if (data.Length != READINGS_LENGTH)
                throw new System.ArgumentException();

            MgcTemperatureSensorConfiguration sensor = new MgcTemperatureSensorConfiguration();
            return ParseReadings(sensor, data);
        }
    }
}
