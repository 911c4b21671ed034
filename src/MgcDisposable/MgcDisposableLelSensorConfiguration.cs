/*
 * Describes the LEL sensor of the disposable Mgc product: three flag options, the standard numeric
 * option set, and one %LEL reading. Options are expected as 18 bytes and readings as 3. Both Parse
 * methods reject any other length with ArgumentException, then hand a fresh default instance and
 * the bytes to the base overload. The setup matches the pump LEL configuration except for the
 * sensor type enum.
 */
using System;
using System.Collections.Generic;
using LogParser.Interfaces;

namespace LogParser.Domain.MgcDisposable
{
    public class MgcDisposableLelSensorConfiguration : SensorConfigurationBase
    {
        const MgcDisposableSensorType SENSOR_TYPE = MgcDisposableSensorType.LEL;
        const string SENSOR_NAME = "LEL";
        const int OPTIONS_LENGTH = 18;
        const int READINGS_LENGTH = 3;

        public MgcDisposableLelSensorConfiguration()
            : base(Convert.ToInt32(SENSOR_TYPE), SENSOR_NAME, new Domain.Mgc.MgcAlarmStatus(), true, true, false, "%LEL", "mv", "uV/%CH4")
        {
            FlagOption f00 = new FlagOption("Sensor" + System.Environment.NewLine + "Disabled", 0);
            // Unlike the first flag, this one and the next pass a third argument of true.
            FlagOption f02 = new FlagOption("Digital", 15, true);
            FlagOption f03 = new FlagOption("MSHA Mode", 5, true);
            SetFlagOptions(new List<IFlagOption>() { f00, f02, f03 });

            SetNumericOptions(NumericOption.GenerateStandardSensorNumericOptions());

            // Reading index 0 is the only reading set up for this sensor.
            Reading r00 = new Reading(0, "%LEL", "0.0");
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
            if (data.Length != OPTIONS_LENGTH)
                throw new System.ArgumentException();

            MgcDisposableLelSensorConfiguration sensor = new MgcDisposableLelSensorConfiguration();
            return ParseOptions(sensor, data);
        }

        public override ISensorConfiguration ParseReadings(byte[] data)
        {
            if (data.Length != READINGS_LENGTH)
                throw new System.ArgumentException();

            MgcDisposableLelSensorConfiguration sensor = new MgcDisposableLelSensorConfiguration();
            return ParseReadings(sensor, data);
        }
    }
}
